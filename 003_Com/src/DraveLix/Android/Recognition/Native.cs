/*
 * Binds the Java class com/evsanix/recognition/Native into .NET for Android. It caches one JNI
 * class reference and declares a table of static IntPtr slots, each named after one member of that
 * Java class and each starting at IntPtr.Zero. The slots cover constant getters, field getters and
 * setters for native structs, new_ and delete_ pairs, and flat sc_ and sp_ functions. All JNI
 * access goes through class_ref, which resolves the class once. ThresholdClass and ThresholdType
 * hand that class and type to the runtime, and the protected constructor wraps a Java object that
 * already exists.
 */
using System;
using Android.Runtime;

namespace DraveLix.Android.Recognition
{
    // Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.recognition']/class[@name='Native']"
    [global::Android.Runtime.Register ("com/evsanix/recognition/Native", DoNotGenerateAcw=true)]
    public partial class Native : global::Java.Lang.Object {
        /// <summary>
        /// Holds the JNI global reference for the Java class. It stays IntPtr.Zero until class_ref
        /// is first read, and then keeps the resolved handle. The new modifier hides the inherited
        /// member of the same name, so lookups made from this type use this field and not the base
        /// class's handle. Code that reads the field directly, rather than through class_ref, can
        /// still see zero.
        /// </summary>
        internal static new IntPtr java_class_handle;
        static IntPtr id_ctor;
        /// <summary>
        /// Every slot from here down to the SC_TRACKED_OBJECT_TYPE_BARCODE slot ends in _get with
        /// no argument letters, so each reads one named value from the Java side with no input. The
        /// groups by prefix are: symbology count, camera facing, focus modes, checksums, code
        /// directions, code location modes, composite flags, device orientations, focus ranges and
        /// triggers, presets, image formats and layouts, plane channels, context status codes, SDK
        /// features and symbologies.
        /// </summary>
        static IntPtr id_SC_ALL_SYMBOLOGIES_COUNT_get;
        static IntPtr id_SC_ALL_SYMBOLOGIES_get;
        static IntPtr id_SC_CAMERA_FACING_DIRECTION_BACK_get;
        static IntPtr id_SC_CAMERA_FACING_DIRECTION_FRONT_get;
        static IntPtr id_SC_CAMERA_FACING_DIRECTION_UNKNOWN_get;
        static IntPtr id_SC_CAMERA_FOCUS_MODE_AUTO_get;
        static IntPtr id_SC_CAMERA_FOCUS_MODE_FIXED_get;
        static IntPtr id_SC_CAMERA_FOCUS_MODE_MANUAL_get;
        static IntPtr id_SC_CAMERA_FOCUS_MODE_UNKNOWN_get;
        static IntPtr id_SC_CHECKSUM_MOD_1010_get;
        static IntPtr id_SC_CHECKSUM_MOD_103_get;
        static IntPtr id_SC_CHECKSUM_MOD_10_get;
        static IntPtr id_SC_CHECKSUM_MOD_1110_get;
        static IntPtr id_SC_CHECKSUM_MOD_11_get;
        static IntPtr id_SC_CHECKSUM_MOD_16_get;
        static IntPtr id_SC_CHECKSUM_MOD_43_get;
        static IntPtr id_SC_CHECKSUM_MOD_47_get;
        static IntPtr id_SC_CHECKSUM_NONE_get;
        static IntPtr id_SC_CODE_DIRECTION_BOTTOM_TO_TOP_get;
        static IntPtr id_SC_CODE_DIRECTION_HORIZONTAL_get;
        static IntPtr id_SC_CODE_DIRECTION_LEFT_TO_RIGHT_get;
        static IntPtr id_SC_CODE_DIRECTION_NONE_get;
        static IntPtr id_SC_CODE_DIRECTION_RIGHT_TO_LEFT_get;
        static IntPtr id_SC_CODE_DIRECTION_TOP_TO_BOTTOM_get;
        static IntPtr id_SC_CODE_DIRECTION_VERTICAL_get;
        static IntPtr id_SC_CODE_LOCATION_HINT_get;
        static IntPtr id_SC_CODE_LOCATION_IGNORE_get;
        static IntPtr id_SC_CODE_LOCATION_RESTRICT_get;
        static IntPtr id_SC_COMPOSITE_FLAG_GS1_A_get;
        static IntPtr id_SC_COMPOSITE_FLAG_GS1_B_get;
        static IntPtr id_SC_COMPOSITE_FLAG_GS1_C_get;
        static IntPtr id_SC_COMPOSITE_FLAG_LINKED_get;
        static IntPtr id_SC_COMPOSITE_FLAG_NONE_get;
        static IntPtr id_SC_COMPOSITE_FLAG_UNKNOWN_get;
        static IntPtr id_SC_DEVICE_ORIENTATION_LANDSCAPE_LEFT_get;
        static IntPtr id_SC_DEVICE_ORIENTATION_LANDSCAPE_RIGHT_get;
        static IntPtr id_SC_DEVICE_ORIENTATION_PORTRAIT_UPSIDE_DOWN_get;
        static IntPtr id_SC_DEVICE_ORIENTATION_PORTRAIT_get;
        static IntPtr id_SC_DEVICE_ORIENTATION_UNKNOWN_get;
        static IntPtr id_SC_FOCUS_RANGE_FAR_get;
        static IntPtr id_SC_FOCUS_RANGE_FULL_get;
        static IntPtr id_SC_FOCUS_RANGE_NEAR_get;
        static IntPtr id_SC_FOCUS_TRIGGER_AT_POINT_get;
        static IntPtr id_SC_FOCUS_TRIGGER_CONTINUOUS_get;
        static IntPtr id_SC_FOCUS_TRIGGER_NONE_get;
        static IntPtr id_SC_HIDDEN_PRESET_ENABLE_PRE4_6_SETTINGS_get;
        /// <summary>
        /// SC_HIDDEN_PRESET_ENABLE_PRE4_6_SETTINGS is the only value in this constant block with a
        /// setter slot beside its getter. The setter takes one int, so this value can be written
        /// from .NET as well as read, while every other constant in the block has a get slot only.
        /// </summary>
        static IntPtr id_SC_HIDDEN_PRESET_ENABLE_PRE4_6_SETTINGS_set_I;
        static IntPtr id_SC_IMAGE_FORMAT_GRAY_get;
        static IntPtr id_SC_IMAGE_FORMAT_RGB_get;
        static IntPtr id_SC_IMAGE_FORMAT_YUV_get;
        static IntPtr id_SC_IMAGE_LAYOUT_ARGB_8U_get;
        static IntPtr id_SC_IMAGE_LAYOUT_GRAY_8U_get;
        static IntPtr id_SC_IMAGE_LAYOUT_I420_8U_get;
        static IntPtr id_SC_IMAGE_LAYOUT_RGBA_8U_get;
        static IntPtr id_SC_IMAGE_LAYOUT_RGB_8U_get;
        static IntPtr id_SC_IMAGE_LAYOUT_UNKNOWN_get;
        static IntPtr id_SC_IMAGE_LAYOUT_UYVY_8U_get;
        static IntPtr id_SC_IMAGE_LAYOUT_YPCBCR_8U_get;
        static IntPtr id_SC_IMAGE_LAYOUT_YPCRCB_8U_get;
        static IntPtr id_SC_IMAGE_LAYOUT_YUYV_8U_get;
        static IntPtr id_SC_PLANE_CHANNEL_A_get;
        static IntPtr id_SC_PLANE_CHANNEL_B_get;
        static IntPtr id_SC_PLANE_CHANNEL_G_get;
        static IntPtr id_SC_PLANE_CHANNEL_R_get;
        static IntPtr id_SC_PLANE_CHANNEL_U_get;
        static IntPtr id_SC_PLANE_CHANNEL_V_get;
        static IntPtr id_SC_PLANE_CHANNEL_Y_get;
        static IntPtr id_SC_PRESET_ENABLE_PRE4_6_SETTINGS_get;
        static IntPtr id_SC_PRESET_ENABLE_RETAIL_SYMBOLOGIES_get;
        static IntPtr id_SC_PRESET_ENABLE_SINGLE_FRAME_MODE_get;
        static IntPtr id_SC_PRESET_ENABLE_SSCC_DECODING_get;
        static IntPtr id_SC_PRESET_ENABLE_VIN_DECODING_get;
        static IntPtr id_SC_PRESET_NONE_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_DEVICE_ACTIVATION_FAILED_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_FRAME_SEQUENCE_NOT_STARTED_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_INCONSISTENT_IMAGE_DATA_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_INTERNAL_ERROR_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_INVALID_APP_ID_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_INVALID_DEVICE_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_INVALID_PLATFORM_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_INVALID_SDK_VERSION_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_FILE_EXPIRED_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_FILE_IO_ERROR_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_EXPIRED_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_INVALID_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_MISSING_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_400_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_403_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_NO_NETWORK_CONNECTION_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_SUCCESS_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_UNKNOWN_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_BEGIN_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_END_get;
        static IntPtr id_SC_RECOGNITION_CONTEXT_STATUS_UNSUPPORTED_IMAGE_DATA_get;
        static IntPtr id_SC_SDK_FEATURE_CASE_get;
        static IntPtr id_SC_SDK_FEATURE_HIDE_LOGO_get;
        static IntPtr id_SC_SDK_FEATURE_OCR_get;
        static IntPtr id_SC_SDK_FEATURE_SHOW_MUST_GO_ONLINE_MESSAGE_get;
        static IntPtr id_SC_SDK_FEATURE_SHOW_TEST_LICENSE_MESSAGE_get;
        static IntPtr id_SC_SYMBOLOGY_AZTEC_get;
        static IntPtr id_SC_SYMBOLOGY_CODABAR_get;
        static IntPtr id_SC_SYMBOLOGY_CODE11_get;
        static IntPtr id_SC_SYMBOLOGY_CODE128_get;
        static IntPtr id_SC_SYMBOLOGY_CODE25_get;
        static IntPtr id_SC_SYMBOLOGY_CODE39_get;
        static IntPtr id_SC_SYMBOLOGY_CODE93_get;
        static IntPtr id_SC_SYMBOLOGY_DATA_MATRIX_get;
        static IntPtr id_SC_SYMBOLOGY_DOTCODE_get;
        static IntPtr id_SC_SYMBOLOGY_EAN13_get;
        static IntPtr id_SC_SYMBOLOGY_EAN8_get;
        static IntPtr id_SC_SYMBOLOGY_FIVE_DIGIT_ADD_ON_get;
        static IntPtr id_SC_SYMBOLOGY_GS1_DATABAR_EXPANDED_get;
        static IntPtr id_SC_SYMBOLOGY_GS1_DATABAR_LIMITED_get;
        static IntPtr id_SC_SYMBOLOGY_GS1_DATABAR_get;
        static IntPtr id_SC_SYMBOLOGY_INTERLEAVED_2_OF_5_get;
        static IntPtr id_SC_SYMBOLOGY_KIX_get;
        static IntPtr id_SC_SYMBOLOGY_MAXICODE_get;
        static IntPtr id_SC_SYMBOLOGY_MICRO_PDF417_get;
        static IntPtr id_SC_SYMBOLOGY_MICRO_QR_get;
        static IntPtr id_SC_SYMBOLOGY_MSI_PLESSEY_get;
        static IntPtr id_SC_SYMBOLOGY_PDF417_get;
        static IntPtr id_SC_SYMBOLOGY_QR_get;
        static IntPtr id_SC_SYMBOLOGY_RM4SCC_get;
        static IntPtr id_SC_SYMBOLOGY_TWO_DIGIT_ADD_ON_get;
        static IntPtr id_SC_SYMBOLOGY_UNKNOWN_get;
        static IntPtr id_SC_SYMBOLOGY_UPCA_get;
        static IntPtr id_SC_SYMBOLOGY_UPCE_get;
        static IntPtr id_SC_TRACKED_OBJECT_TYPE_BARCODE_get;
        /// <summary>
        /// The SP_ constants follow the SC_ block: SP_FALSE, SP_TRUE and the parser types. The
        /// whole table is sorted in ordinal character order, uppercase before lowercase, which is
        /// why SC_, SP_, Sc, Sp, delete_, new_, sc_ and sp_ appear in that sequence. The order has
        /// no effect at run time, but placing a new slot by the same rule keeps it easy to find.
        /// </summary>
        static IntPtr id_SP_FALSE_get;
        static IntPtr id_SP_PARSER_TYPE_DLID_get;
        static IntPtr id_SP_PARSER_TYPE_GS1_AI_get;
        static IntPtr id_SP_PARSER_TYPE_HIBC_get;
        static IntPtr id_SP_PARSER_TYPE_MRTD_get;
        static IntPtr id_SP_PARSER_TYPE_SWISSQR_get;
        static IntPtr id_SP_TRUE_get;
        static IntPtr id_ScDefaultRestrictedScanAreaSizeLandscape_get;
        static IntPtr id_ScDefaultRestrictedScanAreaSizePortrait_get;
        /// <summary>
        /// The struct accessor slots start here. Each native struct field has a get slot taking one
        /// long, and a set slot taking that long plus the new value. The new value's letter
        /// follows: _set_JJ for a long, _set_JI for an int, _set_JF for a float, _set_JarrayB for a
        /// byte array and _set_JLjava_lang_String_ for a String. The shared leading long is the
        /// same single argument the matching delete_ slot takes, so one long value addresses a
        /// struct instance across its getters, setters and delete.
        /// </summary>
        static IntPtr id_ScEncodingArray_ranges_get_J;
        static IntPtr id_ScEncodingArray_ranges_set_JJ;
        static IntPtr id_ScEncodingArray_size_get_J;
        static IntPtr id_ScEncodingArray_size_set_JJ;
        static IntPtr id_ScEncodingRange_encoding_get_J;
        static IntPtr id_ScEncodingRange_encoding_set_JLjava_lang_String_;
        static IntPtr id_ScEncodingRange_end_get_J;
        static IntPtr id_ScEncodingRange_end_set_JJ;
        static IntPtr id_ScEncodingRange_start_get_J;
        static IntPtr id_ScEncodingRange_start_set_JJ;
        static IntPtr id_ScError_code_get_J;
        static IntPtr id_ScError_code_set_JJ;
        static IntPtr id_ScError_message_get_J;
        static IntPtr id_ScError_message_set_JLjava_lang_String_;
        static IntPtr id_ScFocusEvent_range_get_J;
        /// <summary>
        /// In ScFocusEvent, range and trigger are set with an int, while rect is set with a long.
        /// Long is the same letter used for other struct-valued fields, such as the ScQuadrilateral
        /// corners and the ScRectangleF position and size.
        /// </summary>
        static IntPtr id_ScFocusEvent_range_set_JI;
        static IntPtr id_ScFocusEvent_rect_get_J;
        static IntPtr id_ScFocusEvent_rect_set_JJ;
        static IntPtr id_ScFocusEvent_trigger_get_J;
        static IntPtr id_ScFocusEvent_trigger_set_JI;
        static IntPtr id_ScFocusOptions_auto_focus_trigger_interval_get_J;
        static IntPtr id_ScFocusOptions_auto_focus_trigger_interval_set_JF;
        static IntPtr id_ScFocusOptions_focus_at_point_get_J;
        static IntPtr id_ScFocusOptions_focus_at_point_set_JI;
        static IntPtr id_ScFocusOptions_primary_range_get_J;
        static IntPtr id_ScFocusOptions_primary_range_set_JI;
        static IntPtr id_ScFocusOptions_requires_initial_manual_focus_get_J;
        static IntPtr id_ScFocusOptions_requires_initial_manual_focus_set_JI;
        static IntPtr id_ScFocusOptions_secondary_range_get_J;
        static IntPtr id_ScFocusOptions_secondary_range_set_JI;
        static IntPtr id_ScFocusOptions_supported_focus_modes_get_J;
        static IntPtr id_ScFocusOptions_supported_focus_modes_set_JI;
        static IntPtr id_ScImagePlane_channel_get_J;
        static IntPtr id_ScImagePlane_channel_set_JI;
        static IntPtr id_ScImagePlane_data_get_J;
        /// <summary>
        /// ScImagePlane and SpData are the only structs whose data field is set from a Java byte
        /// array. The other ScImagePlane fields (width, height, both strides and both subsampling
        /// values) are set as longs, and channel is set as an int.
        /// </summary>
        static IntPtr id_ScImagePlane_data_set_JarrayB;
        static IntPtr id_ScImagePlane_height_get_J;
        static IntPtr id_ScImagePlane_height_set_JJ;
        static IntPtr id_ScImagePlane_pixel_stride_get_J;
        static IntPtr id_ScImagePlane_pixel_stride_set_JJ;
        static IntPtr id_ScImagePlane_row_stride_get_J;
        static IntPtr id_ScImagePlane_row_stride_set_JJ;
        static IntPtr id_ScImagePlane_subsampling_x_get_J;
        static IntPtr id_ScImagePlane_subsampling_x_set_JJ;
        static IntPtr id_ScImagePlane_subsampling_y_get_J;
        static IntPtr id_ScImagePlane_subsampling_y_set_JJ;
        static IntPtr id_ScImagePlane_width_get_J;
        static IntPtr id_ScImagePlane_width_set_JJ;
        static IntPtr id_ScObjectTrackerDebugCallbacks_on_object_created_get_J;
        static IntPtr id_ScObjectTrackerDebugCallbacks_on_object_created_set_JJ;
        static IntPtr id_ScObjectTrackerDebugCallbacks_on_object_deleted_get_J;
        static IntPtr id_ScObjectTrackerDebugCallbacks_on_object_deleted_set_JJ;
        static IntPtr id_ScPointF_x_get_J;
        /// <summary>
        /// ScPointF and ScSizeF take floats for their coordinates and sizes, while ScPoint takes
        /// ints. A value moved between the two point kinds therefore changes type across the JNI
        /// boundary.
        /// </summary>
        static IntPtr id_ScPointF_x_set_JF;
        static IntPtr id_ScPointF_y_get_J;
        static IntPtr id_ScPointF_y_set_JF;
        static IntPtr id_ScPoint_x_get_J;
        static IntPtr id_ScPoint_x_set_JI;
        static IntPtr id_ScPoint_y_get_J;
        static IntPtr id_ScPoint_y_set_JI;
        static IntPtr id_ScProcessFrameResult_frame_id_get_J;
        static IntPtr id_ScProcessFrameResult_frame_id_set_JJ;
        static IntPtr id_ScProcessFrameResult_status_get_J;
        static IntPtr id_ScProcessFrameResult_status_set_JI;
        static IntPtr id_ScQuadrilateral_bottom_left_get_J;
        static IntPtr id_ScQuadrilateral_bottom_left_set_JJ;
        static IntPtr id_ScQuadrilateral_bottom_right_get_J;
        static IntPtr id_ScQuadrilateral_bottom_right_set_JJ;
        static IntPtr id_ScQuadrilateral_top_left_get_J;
        static IntPtr id_ScQuadrilateral_top_left_set_JJ;
        static IntPtr id_ScQuadrilateral_top_right_get_J;
        static IntPtr id_ScQuadrilateral_top_right_set_JJ;
        static IntPtr id_ScRectangleF_position_get_J;
        static IntPtr id_ScRectangleF_position_set_JJ;
        static IntPtr id_ScRectangleF_size_get_J;
        static IntPtr id_ScRectangleF_size_set_JJ;
        static IntPtr id_ScSizeF_height_get_J;
        static IntPtr id_ScSizeF_height_set_JF;
        static IntPtr id_ScSizeF_width_get_J;
        static IntPtr id_ScSizeF_width_set_JF;
        static IntPtr id_SpData_c_str_get_J;
        static IntPtr id_SpData_c_str_set_JLjava_lang_String_;
        static IntPtr id_SpData_data_get_J;
        static IntPtr id_SpData_data_set_JarrayB;
        static IntPtr id_SpData_flags_get_J;
        static IntPtr id_SpData_flags_set_JI;
        static IntPtr id_SpData_length_get_J;
        static IntPtr id_SpData_length_set_JJ;
        /// <summary>
        /// Each delete_ slot takes one long. All fourteen structs that have accessors above have
        /// both a delete_ slot here and a new_ slot of the same struct name in the next block.
        /// </summary>
        static IntPtr id_delete_ScEncodingArray_J;
        static IntPtr id_delete_ScEncodingRange_J;
        static IntPtr id_delete_ScError_J;
        static IntPtr id_delete_ScFocusEvent_J;
        static IntPtr id_delete_ScFocusOptions_J;
        static IntPtr id_delete_ScImagePlane_J;
        static IntPtr id_delete_ScObjectTrackerDebugCallbacks_J;
        static IntPtr id_delete_ScPoint_J;
        static IntPtr id_delete_ScPointF_J;
        static IntPtr id_delete_ScProcessFrameResult_J;
        static IntPtr id_delete_ScQuadrilateral_J;
        static IntPtr id_delete_ScRectangleF_J;
        static IntPtr id_delete_ScSizeF_J;
        static IntPtr id_delete_SpData_J;
        /// <summary>
        /// The new_ slots have no argument letters, so each builds a struct with no input. Its
        /// fields can then be filled one at a time through the set slots above.
        /// </summary>
        static IntPtr id_new_ScEncodingArray;
        static IntPtr id_new_ScEncodingRange;
        static IntPtr id_new_ScError;
        static IntPtr id_new_ScFocusEvent;
        static IntPtr id_new_ScFocusOptions;
        static IntPtr id_new_ScImagePlane;
        static IntPtr id_new_ScObjectTrackerDebugCallbacks;
        static IntPtr id_new_ScPoint;
        static IntPtr id_new_ScPointF;
        static IntPtr id_new_ScProcessFrameResult;
        static IntPtr id_new_ScQuadrilateral;
        static IntPtr id_new_ScRectangleF;
        static IntPtr id_new_ScSizeF;
        static IntPtr id_new_SpData;
        /// <summary>
        /// The sc_ block holds the flat functions. Barcode, scanner session, focus state machine,
        /// object tracker and symbology settings each have both a retain and a release slot. The
        /// scanner, scanner settings, recognition context, image description and barcode array have
        /// release only. Error, encoding array, string array and image plane arrays use free slots
        /// instead.
        /// </summary>
        static IntPtr id_sc_barcode_array_get_item_at_JJ;
        static IntPtr id_sc_barcode_array_get_size_J;
        static IntPtr id_sc_barcode_array_release_J;
        static IntPtr id_sc_barcode_convert_data_to_utf8_J;
        static IntPtr id_sc_barcode_fill_data_JarrayB;
        static IntPtr id_sc_barcode_get_composite_flag_J;
        static IntPtr id_sc_barcode_get_data_encoding_J;
        static IntPtr id_sc_barcode_get_data_length_J;
        static IntPtr id_sc_barcode_get_frame_id_J;
        static IntPtr id_sc_barcode_get_location_J;
        static IntPtr id_sc_barcode_get_symbol_count_J;
        static IntPtr id_sc_barcode_get_symbology_J;
        static IntPtr id_sc_barcode_is_color_inverted_J;
        static IntPtr id_sc_barcode_is_gs1_data_carrier_J;
        static IntPtr id_sc_barcode_is_recognized_J;
        static IntPtr id_sc_barcode_location_get_label_J;
        static IntPtr id_sc_barcode_release_J;
        static IntPtr id_sc_barcode_retain_J;
        /// <summary>
        /// Every scanner slot takes a leading long. new_with_settings and apply_settings each take
        /// a second long. The session slots that follow read code lists and the last processed
        /// frame id, each taking only a session long.
        /// </summary>
        static IntPtr id_sc_barcode_scanner_apply_settings_JJ;
        static IntPtr id_sc_barcode_scanner_get_session_J;
        static IntPtr id_sc_barcode_scanner_is_setup_complete_J;
        static IntPtr id_sc_barcode_scanner_new_with_settings_JJ;
        static IntPtr id_sc_barcode_scanner_release_J;
        static IntPtr id_sc_barcode_scanner_session_clear_J;
        static IntPtr id_sc_barcode_scanner_session_get_all_recognized_codes_J;
        static IntPtr id_sc_barcode_scanner_session_get_last_processed_frame_id_J;
        static IntPtr id_sc_barcode_scanner_session_get_newly_localized_codes_J;
        static IntPtr id_sc_barcode_scanner_session_get_newly_recognized_codes_J;
        static IntPtr id_sc_barcode_scanner_session_release_J;
        static IntPtr id_sc_barcode_scanner_session_retain_J;
        static IntPtr id_sc_barcode_scanner_settings_as_json_J;
        static IntPtr id_sc_barcode_scanner_settings_clone_J;
        static IntPtr id_sc_barcode_scanner_settings_get_code_caching_duration_J;
        static IntPtr id_sc_barcode_scanner_settings_get_code_direction_hint_J;
        static IntPtr id_sc_barcode_scanner_settings_get_code_duplicate_filter_J;
        static IntPtr id_sc_barcode_scanner_settings_get_code_location_area_1d_J;
        static IntPtr id_sc_barcode_scanner_settings_get_code_location_area_2d_J;
        static IntPtr id_sc_barcode_scanner_settings_get_code_location_constraint_1d_J;
        static IntPtr id_sc_barcode_scanner_settings_get_code_location_constraint_2d_J;
        static IntPtr id_sc_barcode_scanner_settings_get_focus_mode_J;
        static IntPtr id_sc_barcode_scanner_settings_get_max_number_of_codes_per_frame_J;
        static IntPtr id_sc_barcode_scanner_settings_get_property_JLjava_lang_String_;
        static IntPtr id_sc_barcode_scanner_settings_get_search_area_J;
        static IntPtr id_sc_barcode_scanner_settings_get_symbology_settings_JI;
        /// <summary>
        /// Three slots produce scanner settings: new_with_preset takes one int, new_from_json takes
        /// a String and a long, and clone takes one long. as_json takes only the settings long.
        /// </summary>
        static IntPtr id_sc_barcode_scanner_settings_new_from_json_Ljava_lang_String_J;
        static IntPtr id_sc_barcode_scanner_settings_new_with_preset_I;
        static IntPtr id_sc_barcode_scanner_settings_release_J;
        static IntPtr id_sc_barcode_scanner_settings_set_code_caching_duration_JI;
        static IntPtr id_sc_barcode_scanner_settings_set_code_direction_hint_JI;
        static IntPtr id_sc_barcode_scanner_settings_set_code_duplicate_filter_JI;
        static IntPtr id_sc_barcode_scanner_settings_set_code_location_area_1d_JJ;
        static IntPtr id_sc_barcode_scanner_settings_set_code_location_area_2d_JJ;
        static IntPtr id_sc_barcode_scanner_settings_set_code_location_constraint_1d_JI;
        static IntPtr id_sc_barcode_scanner_settings_set_code_location_constraint_2d_JI;
        static IntPtr id_sc_barcode_scanner_settings_set_focus_mode_JI;
        static IntPtr id_sc_barcode_scanner_settings_set_max_number_of_codes_per_frame_JJ;
        /// <summary>
        /// set_property takes a long, a String and an int, while get_property takes only the long
        /// and the String. set_symbology_enabled takes a long and two ints, and
        /// set_restricted_scan_area takes three longs and an int.
        /// </summary>
        static IntPtr id_sc_barcode_scanner_settings_set_property_JLjava_lang_String_I;
        static IntPtr id_sc_barcode_scanner_settings_set_restricted_scan_area_JJJI;
        static IntPtr id_sc_barcode_scanner_settings_set_search_area_JJ;
        static IntPtr id_sc_barcode_scanner_settings_set_symbology_enabled_JII;
        static IntPtr id_sc_barcode_scanner_wait_for_setup_completed_J;
        static IntPtr id_sc_context_status_flag_get_message_I;
        /// <summary>
        /// sc_copy_direct_uv_buffer_plane takes a java.nio.ByteBuffer, a byte array and five ints.
        /// sc_image_plane_set_buffer is the only other ByteBuffer slot, and it takes a long first.
        /// </summary>
        static IntPtr id_sc_copy_direct_uv_buffer_plane_Ljava_nio_ByteBuffer_arrayBIIIII;
        static IntPtr id_sc_encoding_array_free_J;
        static IntPtr id_sc_encoding_array_get_item_at_JJ;
        static IntPtr id_sc_encoding_array_get_size_J;
        static IntPtr id_sc_error_free_J;
        static IntPtr id_sc_focus_state_machine_manual_focus_at_xy_JFF;
        static IntPtr id_sc_focus_state_machine_new_J;
        static IntPtr id_sc_focus_state_machine_release_J;
        static IntPtr id_sc_focus_state_machine_reset_J;
        static IntPtr id_sc_focus_state_machine_retain_J;
        static IntPtr id_sc_focus_state_machine_set_focus_range_JII;
        static IntPtr id_sc_focus_state_machine_update_J;
        static IntPtr id_sc_free_J;
        static IntPtr id_sc_get_framework_version;
        static IntPtr id_sc_get_information_string_I;
        static IntPtr id_sc_image_description_get_first_plane_offset_J;
        static IntPtr id_sc_image_description_get_first_plane_row_bytes_J;
        static IntPtr id_sc_image_description_get_height_J;
        static IntPtr id_sc_image_description_get_layout_J;
        static IntPtr id_sc_image_description_get_memory_size_J;
        static IntPtr id_sc_image_description_get_second_plane_offset_J;
        static IntPtr id_sc_image_description_get_second_plane_row_bytes_J;
        static IntPtr id_sc_image_description_get_width_J;
        static IntPtr id_sc_image_description_new;
        static IntPtr id_sc_image_description_release_J;
        static IntPtr id_sc_image_description_set_first_plane_offset_JJ;
        static IntPtr id_sc_image_description_set_first_plane_row_bytes_JJ;
        static IntPtr id_sc_image_description_set_height_JJ;
        static IntPtr id_sc_image_description_set_layout_JI;
        static IntPtr id_sc_image_description_set_memory_size_JJ;
        static IntPtr id_sc_image_description_set_second_plane_offset_JJ;
        static IntPtr id_sc_image_description_set_second_plane_row_bytes_JJ;
        static IntPtr id_sc_image_description_set_width_JJ;
        static IntPtr id_sc_image_plane_array_get_JJ;
        static IntPtr id_sc_image_plane_assign_JIJJJJJJ;
        static IntPtr id_sc_image_plane_free_array_J;
        static IntPtr id_sc_image_plane_make_array_J;
        static IntPtr id_sc_image_plane_set_buffer_JLjava_nio_ByteBuffer_;
        static IntPtr id_sc_is_sharp_JarrayBJII;
        static IntPtr id_sc_license_name;
        static IntPtr id_sc_object_tracker_is_enabled_J;
        /// <summary>
        /// Both tracker creation slots take a long and a
        /// com.evsanix.recognition.NativeObjectTrackerCallback instance, and the debug form adds
        /// two more longs. Enabled state goes through is_enabled and set_enabled, and set_enabled
        /// takes an int after the tracker's long.
        /// </summary>
        static IntPtr id_sc_object_tracker_new_JLcom_evsanix_recognition_NativeObjectTrackerCallback_;
        static IntPtr id_sc_object_tracker_new_debug_JLcom_evsanix_recognition_NativeObjectTrackerCallback_JJ;
        static IntPtr id_sc_object_tracker_release_J;
        static IntPtr id_sc_object_tracker_retain_J;
        static IntPtr id_sc_object_tracker_set_enabled_JI;
        static IntPtr id_sc_point_f_make_FF;
        static IntPtr id_sc_point_make_II;
        static IntPtr id_sc_quadrilateral_make_JJJJ;
        static IntPtr id_sc_recognition_context_end_frame_sequence_J;
        static IntPtr id_sc_recognition_context_has_feature_JI;
        /// <summary>
        /// The recognition context is created from nine String arguments through new_full, and
        /// every other recognition_context slot takes a long first. Frames come in three forms:
        /// process_frame takes two longs and a Java byte array, process_frame_address takes three
        /// longs, and process_planes takes three longs.
        /// </summary>
        static IntPtr id_sc_recognition_context_new_full_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        static IntPtr id_sc_recognition_context_process_frame_JJarrayB;
        static IntPtr id_sc_recognition_context_process_frame_address_JJJ;
        static IntPtr id_sc_recognition_context_process_planes_JJJ;
        static IntPtr id_sc_recognition_context_release_J;
        static IntPtr id_sc_recognition_context_report_auto_focus_done_J;
        static IntPtr id_sc_recognition_context_report_auto_focus_start_J;
        static IntPtr id_sc_recognition_context_report_camera_facing_direction_JI;
        static IntPtr id_sc_recognition_context_report_device_orientation_JI;
        static IntPtr id_sc_recognition_context_seed_rand_JJ;
        static IntPtr id_sc_recognition_context_set_device_name_JLjava_lang_String_;
        static IntPtr id_sc_recognition_context_set_fake_dt_JF;
        static IntPtr id_sc_recognition_context_set_geographical_location_JFF;
        static IntPtr id_sc_recognition_context_start_new_frame_sequence_J;
        static IntPtr id_sc_rectangle_f_get_center_J;
        static IntPtr id_sc_rectangle_f_make_FFFF;
        static IntPtr id_sc_string_array_free_J;
        static IntPtr id_sc_string_array_get_at_JI;
        /// <summary>
        /// By their argument letters, sc_symbology_from_string takes a String and
        /// sc_symbology_to_string takes an int.
        /// </summary>
        static IntPtr id_sc_symbology_from_string_Ljava_lang_String_;
        static IntPtr id_sc_symbology_settings_fill_active_symbol_counts_JarrayB;
        static IntPtr id_sc_symbology_settings_get_active_symbol_counts_length_J;
        static IntPtr id_sc_symbology_settings_get_checksums_J;
        static IntPtr id_sc_symbology_settings_get_enabled_extensions_J;
        static IntPtr id_sc_symbology_settings_get_symbology_J;
        static IntPtr id_sc_symbology_settings_is_color_inverted_enabled_J;
        static IntPtr id_sc_symbology_settings_is_enabled_J;
        static IntPtr id_sc_symbology_settings_is_extension_enabled_JLjava_lang_String_;
        static IntPtr id_sc_symbology_settings_release_J;
        static IntPtr id_sc_symbology_settings_retain_J;
        /// <summary>
        /// Active symbol counts are set through set_active_symbol_counts2 with a long, a Java short
        /// array and an int. Reading them back uses two slots side by side:
        /// get_active_symbol_counts_length takes a long, and fill_active_symbol_counts takes a long
        /// and a byte array.
        /// </summary>
        static IntPtr id_sc_symbology_settings_set_active_symbol_counts2_JarraySI;
        static IntPtr id_sc_symbology_settings_set_checksums_JI;
        static IntPtr id_sc_symbology_settings_set_color_inverted_enabled_JI;
        static IntPtr id_sc_symbology_settings_set_enabled_JI;
        static IntPtr id_sc_symbology_settings_set_extension_enabled_JLjava_lang_String_I;
        static IntPtr id_sc_symbology_to_string_I;
        static IntPtr id_sc_tracked_object_get_id_J;
        static IntPtr id_sc_tracked_object_get_location_J;
        static IntPtr id_sc_tracked_object_get_type_J;
        /// <summary>
        /// sc_verify_license_key_and_restrict_settings takes three Strings and a long, while
        /// sc_license_name and sc_get_framework_version take no arguments.
        /// </summary>
        static IntPtr id_sc_verify_license_key_and_restrict_settings_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_J;
        /// <summary>
        /// The sp_ block covers the parser side. sp_parser_new_with_context takes a long, an int
        /// and a Java long array. Options are set from a byte array, and parse_string takes a long,
        /// a byte array and a long array. The parser_result slots each take a long and read is_ok,
        /// an error message, the field count, a field by index or name, or JSON values, and
        /// sp_parser_result_free takes the same long.
        /// </summary>
        static IntPtr id_sp_data_free_J;
        static IntPtr id_sp_field_get_json_values_J;
        static IntPtr id_sp_field_get_name_J;
        static IntPtr id_sp_field_get_string_value_J;
        static IntPtr id_sp_parser_free_J;
        static IntPtr id_sp_parser_new_with_context_JIarrayJ;
        static IntPtr id_sp_parser_parse_string_JarrayBarrayJ;
        static IntPtr id_sp_parser_result_free_J;
        static IntPtr id_sp_parser_result_get_error_message_J;
        static IntPtr id_sp_parser_result_get_field_by_index_JJ;
        static IntPtr id_sp_parser_result_get_field_by_name_JLjava_lang_String_;
        static IntPtr id_sp_parser_result_get_fields_count_J;
        static IntPtr id_sp_parser_result_get_json_values_J;
        static IntPtr id_sp_parser_result_is_ok_J;
        static IntPtr id_sp_parser_set_options_JarrayB;
        static IntPtr id_sp_transformation_data_array_get_JJ;
        static IntPtr id_sp_transformation_data_array_set_JJJ;
        static IntPtr id_sp_transformation_data_free_J;
        static IntPtr id_sp_transformation_data_free_array_J;
        static IntPtr id_sp_transformation_data_get_byte_value_J;
        static IntPtr id_sp_transformation_data_get_error_message_J;
        static IntPtr id_sp_transformation_data_get_string_value_J;
        static IntPtr id_sp_transformation_data_get_type_J;
        static IntPtr id_sp_transformation_data_is_ok_J;
        static IntPtr id_sp_transformation_data_make_array_J;
        /// <summary>
        /// Transformation data can be built with or without a raw byte array. new takes two
        /// Strings, a long, a byte array and a long. new_no_raw takes two Strings and a long.
        /// make_array, the array get and set slots and free_array handle groups of items, and
        /// transform_data takes four longs.
        /// </summary>
        static IntPtr id_sp_transformation_data_new_Ljava_lang_String_Ljava_lang_String_JarrayBJ;
        static IntPtr id_sp_transformation_data_new_no_raw_Ljava_lang_String_Ljava_lang_String_J;
        static IntPtr id_sp_transformation_free_J;
        static IntPtr id_sp_transformation_from_json_JLjava_lang_String_J;
        static IntPtr id_sp_transformation_new;
        static IntPtr id_sp_transformation_new_with_context_JarrayJ;
        static IntPtr id_sp_transformation_transform_data_JJJJ;
        /// <summary>
        /// Every JNI lookup on this class goes through this property. JNIEnv.FindClass resolves
        /// "com/evsanix/recognition/Native" only while the handle is still zero, stores a global
        /// reference into java_class_handle, and returns the cached value on every later call. If
        /// the Java class cannot be found, the lookup throws here rather than returning zero.
        /// </summary>
        internal static IntPtr class_ref {
            get {
                // Passing the field by ref lets FindClass write the new global reference straight
                // into java_class_handle. The cache therefore lives in that field, and later calls
                // return it without another lookup.
                return JNIEnv.FindClass ("com/evsanix/recognition/Native", ref java_class_handle);
            }
        }

        /// <summary>
        /// Returns class_ref, so the first read of ThresholdClass also performs the one-time class
        /// lookup. The Java.Lang.Object base uses this pair to learn the Java class and managed
        /// type at which this binding sits. That lets calls on a managed subclass be told apart
        /// from calls on Native itself.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        /// <summary>
        /// Fixed to typeof(Native) instead of GetType(), so a managed subclass still reports this
        /// binding type here. Comparing an instance's runtime type with it shows whether the object
        /// is exactly Native or something derived from it.
        /// </summary>
        protected override global::System.Type ThresholdType {
            get { return typeof (Native); }
        }

        /// <summary>
        /// Wraps a Java object that already exists instead of creating one. javaReference is the
        /// JNI handle, and transfer tells the base class whether to take over that reference, copy
        /// it or leave it alone. Because it is protected, only this class and its subclasses can
        /// call it directly.
        /// </summary>
        protected Native (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}
    }
}

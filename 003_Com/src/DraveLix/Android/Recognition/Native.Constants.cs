/*
 * Gives C# access to integer constants held on the Java side of the recognition library: status
 * codes for a recognition context, SDK feature values and barcode symbology identifiers. Every
 * public method here works the same way. On first use it looks up the static Java method of the
 * same name with descriptor ()I, meaning no arguments and an int result, against class_ref, and
 * stores the method ID in its own id_ field. Every call then runs that Java method through
 * JNIEnv.CallStaticIntMethod and returns the int. Only method IDs are cached, so each call crosses
 * into Java, and all methods rely on class_ref holding a valid class reference before they are
 * called.
 */
using System;
using Android.Runtime;

#pragma warning disable 1591

namespace DraveLix.Android.Recognition
{
	public partial class Native : global::Java.Lang.Object
	{
		/// <summary>
		/// The Register attribute maps this managed method to the Java member name and the JNI
		/// signature ()I; the empty third argument names no connector method.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_MISSING_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_MISSING_get ()
		{
			// IntPtr.Zero marks an ID that has not been resolved yet. Nothing in these methods
			// resets the field, so the lookup normally happens only on the first call.
			if (id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_MISSING_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_MISSING_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_MISSING_get", "()I");
			// The Java getter runs again on every call, because only its method ID is kept; the
			// returned int is passed through unchanged.
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_KEY_MISSING_get);
		}

		/// <summary>
		/// The name string given to GetStaticMethodID must match the Java method exactly, because
		/// JNI resolves a method by name and descriptor together. A renamed Java method breaks this
		/// lookup, not compilation.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_400_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_400_get ()
		{
			// If GetStaticMethodID throws, the assignment does not happen, so the field stays
			// IntPtr.Zero and the next call tries the lookup again.
			if (id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_400_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_400_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_400_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_400_get);
		}

		/// <summary>
		/// The _400, _403 and plain LICENSE_VALIDATION_FAILED getters each cache their ID in their
		/// own field, so resolving one does not resolve the others.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_403_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_403_get ()
		{
			if (id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_403_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_403_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_403_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_403_get);
		}

		/// <summary>
		/// Code that tells this status apart from the _400 and _403 variants has to compare against
		/// the ints these getters return, since no values are written in C#.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_get ()
		{
			if (id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_LICENSE_VALIDATION_FAILED_get);
		}

		/// <summary>
		/// A status compared against this result is checked against the value defined by the loaded
		/// Java library at call time.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_NO_NETWORK_CONNECTION_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_NO_NETWORK_CONNECTION_get ()
		{
			if (id_SC_RECOGNITION_CONTEXT_STATUS_NO_NETWORK_CONNECTION_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_NO_NETWORK_CONNECTION_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_NO_NETWORK_CONNECTION_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_NO_NETWORK_CONNECTION_get);
		}

		/// <summary>
		/// Tests for success should compare a context status with this return value rather than
		/// with a literal, because the number exists only on the Java side.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_SUCCESS_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_SUCCESS_get ()
		{
			if (id_SC_RECOGNITION_CONTEXT_STATUS_SUCCESS_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_SUCCESS_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_SUCCESS_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_SUCCESS_get);
		}

		/// <summary>
		/// Like every getter here, this one has no managed fallback: whatever the Java method
		/// returns, or throws, reaches the caller directly.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_UNKNOWN_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_UNKNOWN_get ()
		{
			if (id_SC_RECOGNITION_CONTEXT_STATUS_UNKNOWN_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_UNKNOWN_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_UNKNOWN_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_UNKNOWN_get);
		}

		/// <summary>
		/// The BEGIN and END getters are separate lookups with separate cached IDs; nothing in this
		/// class relates their two values or checks their order.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_BEGIN_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_BEGIN_get ()
		{
			if (id_SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_BEGIN_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_BEGIN_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_BEGIN_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_BEGIN_get);
		}

		/// <summary>
		/// A caller that tests one status against both BEGIN and END makes two JNI calls per test,
		/// since neither value is stored on the managed side.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_END_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_END_get ()
		{
			if (id_SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_END_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_END_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_END_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_UNLICENSED_FEATURE_END_get);
		}

		/// <summary>
		/// As with the other context statuses, the first call pays for the method lookup and later
		/// calls pay only for the JNI invocation.
		/// </summary>
		[Register ("SC_RECOGNITION_CONTEXT_STATUS_UNSUPPORTED_IMAGE_DATA_get", "()I", "")]
		public static int SC_RECOGNITION_CONTEXT_STATUS_UNSUPPORTED_IMAGE_DATA_get ()
		{
			if (id_SC_RECOGNITION_CONTEXT_STATUS_UNSUPPORTED_IMAGE_DATA_get == IntPtr.Zero)
				id_SC_RECOGNITION_CONTEXT_STATUS_UNSUPPORTED_IMAGE_DATA_get = JNIEnv.GetStaticMethodID (class_ref, "SC_RECOGNITION_CONTEXT_STATUS_UNSUPPORTED_IMAGE_DATA_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_RECOGNITION_CONTEXT_STATUS_UNSUPPORTED_IMAGE_DATA_get);
		}

		/// <summary>
		/// The SC_SDK_FEATURE getters begin here; the lookup and call steps are the same as for the
		/// context statuses, only the Java method names differ.
		/// </summary>
		[Register ("SC_SDK_FEATURE_CASE_get", "()I", "")]
		public static int SC_SDK_FEATURE_CASE_get ()
		{
			if (id_SC_SDK_FEATURE_CASE_get == IntPtr.Zero)
				id_SC_SDK_FEATURE_CASE_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SDK_FEATURE_CASE_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SDK_FEATURE_CASE_get);
		}

		/// <summary>
		/// This class does not combine or test feature values; it only returns the int that the
		/// Java side defines for HIDE_LOGO.
		/// </summary>
		[Register ("SC_SDK_FEATURE_HIDE_LOGO_get", "()I", "")]
		public static int SC_SDK_FEATURE_HIDE_LOGO_get ()
		{
			if (id_SC_SDK_FEATURE_HIDE_LOGO_get == IntPtr.Zero)
				id_SC_SDK_FEATURE_HIDE_LOGO_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SDK_FEATURE_HIDE_LOGO_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SDK_FEATURE_HIDE_LOGO_get);
		}

		/// <summary>
		/// The id_SC_SDK_FEATURE_OCR_get field is written once it is resolved and then read on
		/// every later call.
		/// </summary>
		[Register ("SC_SDK_FEATURE_OCR_get", "()I", "")]
		public static int SC_SDK_FEATURE_OCR_get ()
		{
			if (id_SC_SDK_FEATURE_OCR_get == IntPtr.Zero)
				id_SC_SDK_FEATURE_OCR_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SDK_FEATURE_OCR_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SDK_FEATURE_OCR_get);
		}

		/// <summary>
		/// The Java method name, the Register name and the string passed to GetStaticMethodID are
		/// all the same text and need to change together.
		/// </summary>
		[Register ("SC_SDK_FEATURE_SHOW_MUST_GO_ONLINE_MESSAGE_get", "()I", "")]
		public static int SC_SDK_FEATURE_SHOW_MUST_GO_ONLINE_MESSAGE_get ()
		{
			if (id_SC_SDK_FEATURE_SHOW_MUST_GO_ONLINE_MESSAGE_get == IntPtr.Zero)
				id_SC_SDK_FEATURE_SHOW_MUST_GO_ONLINE_MESSAGE_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SDK_FEATURE_SHOW_MUST_GO_ONLINE_MESSAGE_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SDK_FEATURE_SHOW_MUST_GO_ONLINE_MESSAGE_get);
		}

		/// <summary>
		/// Returns the feature value for SHOW_TEST_LICENSE_MESSAGE on each call; there is no
		/// separate managed constant to keep in sync.
		/// </summary>
		[Register ("SC_SDK_FEATURE_SHOW_TEST_LICENSE_MESSAGE_get", "()I", "")]
		public static int SC_SDK_FEATURE_SHOW_TEST_LICENSE_MESSAGE_get ()
		{
			if (id_SC_SDK_FEATURE_SHOW_TEST_LICENSE_MESSAGE_get == IntPtr.Zero)
				id_SC_SDK_FEATURE_SHOW_TEST_LICENSE_MESSAGE_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SDK_FEATURE_SHOW_TEST_LICENSE_MESSAGE_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SDK_FEATURE_SHOW_TEST_LICENSE_MESSAGE_get);
		}

		/// <summary>
		/// The SC_SYMBOLOGY getters run from here to the end, sorted by full method name, so
		/// CODE128 comes before CODE25 and GS1_DATABAR_get follows its _EXPANDED and _LIMITED
		/// variants. The order has no effect on the returned values.
		/// </summary>
		[Register ("SC_SYMBOLOGY_AZTEC_get", "()I", "")]
		public static int SC_SYMBOLOGY_AZTEC_get ()
		{
			if (id_SC_SYMBOLOGY_AZTEC_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_AZTEC_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_AZTEC_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_AZTEC_get);
		}

		/// <summary>
		/// Same lazy lookup against class_ref; the CODABAR identifier is read from Java on every
		/// call.
		/// </summary>
		[Register ("SC_SYMBOLOGY_CODABAR_get", "()I", "")]
		public static int SC_SYMBOLOGY_CODABAR_get ()
		{
			if (id_SC_SYMBOLOGY_CODABAR_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_CODABAR_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_CODABAR_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_CODABAR_get);
		}

		/// <summary>
		/// Each symbology getter keeps its own cached ID, so resolving CODE11 leaves the other id_
		/// fields at IntPtr.Zero until those getters are first called.
		/// </summary>
		[Register ("SC_SYMBOLOGY_CODE11_get", "()I", "")]
		public static int SC_SYMBOLOGY_CODE11_get ()
		{
			if (id_SC_SYMBOLOGY_CODE11_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_CODE11_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_CODE11_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_CODE11_get);
		}

		/// <summary>
		/// CallStaticIntMethod is used because the descriptor declares an int return; the result
		/// needs no conversion before it is returned.
		/// </summary>
		[Register ("SC_SYMBOLOGY_CODE128_get", "()I", "")]
		public static int SC_SYMBOLOGY_CODE128_get ()
		{
			if (id_SC_SYMBOLOGY_CODE128_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_CODE128_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_CODE128_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_CODE128_get);
		}

		/// <summary>
		/// Returns the CODE25 identifier as the Java side defines it; the C# code holds no copy of
		/// the number.
		/// </summary>
		[Register ("SC_SYMBOLOGY_CODE25_get", "()I", "")]
		public static int SC_SYMBOLOGY_CODE25_get ()
		{
			if (id_SC_SYMBOLOGY_CODE25_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_CODE25_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_CODE25_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_CODE25_get);
		}

		/// <summary>
		/// A failed lookup here affects only this getter, because its ID is stored in a field no
		/// other method reads.
		/// </summary>
		[Register ("SC_SYMBOLOGY_CODE39_get", "()I", "")]
		public static int SC_SYMBOLOGY_CODE39_get ()
		{
			if (id_SC_SYMBOLOGY_CODE39_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_CODE39_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_CODE39_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_CODE39_get);
		}

		[Register ("SC_SYMBOLOGY_CODE93_get", "()I", "")]
		public static int SC_SYMBOLOGY_CODE93_get ()
		{
			if (id_SC_SYMBOLOGY_CODE93_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_CODE93_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_CODE93_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_CODE93_get);
		}

		/// <summary>
		/// DATA_MATRIX follows the same two steps: resolve the ID if the field is zero, then invoke
		/// the static Java method.
		/// </summary>
		[Register ("SC_SYMBOLOGY_DATA_MATRIX_get", "()I", "")]
		public static int SC_SYMBOLOGY_DATA_MATRIX_get ()
		{
			if (id_SC_SYMBOLOGY_DATA_MATRIX_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_DATA_MATRIX_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_DATA_MATRIX_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_DATA_MATRIX_get);
		}

		[Register ("SC_SYMBOLOGY_DOTCODE_get", "()I", "")]
		public static int SC_SYMBOLOGY_DOTCODE_get ()
		{
			if (id_SC_SYMBOLOGY_DOTCODE_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_DOTCODE_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_DOTCODE_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_DOTCODE_get);
		}

		/// <summary>
		/// EAN13 and EAN8 are independent getters; each call returns the value the loaded library
		/// currently reports.
		/// </summary>
		[Register ("SC_SYMBOLOGY_EAN13_get", "()I", "")]
		public static int SC_SYMBOLOGY_EAN13_get ()
		{
			if (id_SC_SYMBOLOGY_EAN13_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_EAN13_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_EAN13_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_EAN13_get);
		}

		[Register ("SC_SYMBOLOGY_EAN8_get", "()I", "")]
		public static int SC_SYMBOLOGY_EAN8_get ()
		{
			if (id_SC_SYMBOLOGY_EAN8_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_EAN8_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_EAN8_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_EAN8_get);
		}

		/// <summary>
		/// The FIVE_DIGIT_ADD_ON and TWO_DIGIT_ADD_ON getters are resolved separately, each on its
		/// own first call.
		/// </summary>
		[Register ("SC_SYMBOLOGY_FIVE_DIGIT_ADD_ON_get", "()I", "")]
		public static int SC_SYMBOLOGY_FIVE_DIGIT_ADD_ON_get ()
		{
			if (id_SC_SYMBOLOGY_FIVE_DIGIT_ADD_ON_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_FIVE_DIGIT_ADD_ON_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_FIVE_DIGIT_ADD_ON_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_FIVE_DIGIT_ADD_ON_get);
		}

		[Register ("SC_SYMBOLOGY_GS1_DATABAR_EXPANDED_get", "()I", "")]
		public static int SC_SYMBOLOGY_GS1_DATABAR_EXPANDED_get ()
		{
			if (id_SC_SYMBOLOGY_GS1_DATABAR_EXPANDED_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_GS1_DATABAR_EXPANDED_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_GS1_DATABAR_EXPANDED_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_GS1_DATABAR_EXPANDED_get);
		}

		[Register ("SC_SYMBOLOGY_GS1_DATABAR_LIMITED_get", "()I", "")]
		public static int SC_SYMBOLOGY_GS1_DATABAR_LIMITED_get ()
		{
			if (id_SC_SYMBOLOGY_GS1_DATABAR_LIMITED_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_GS1_DATABAR_LIMITED_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_GS1_DATABAR_LIMITED_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_GS1_DATABAR_LIMITED_get);
		}

		/// <summary>
		/// Comes after the _EXPANDED and _LIMITED getters because sorting uses the full name
		/// including the _get suffix.
		/// </summary>
		[Register ("SC_SYMBOLOGY_GS1_DATABAR_get", "()I", "")]
		public static int SC_SYMBOLOGY_GS1_DATABAR_get ()
		{
			if (id_SC_SYMBOLOGY_GS1_DATABAR_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_GS1_DATABAR_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_GS1_DATABAR_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_GS1_DATABAR_get);
		}

		[Register ("SC_SYMBOLOGY_INTERLEAVED_2_OF_5_get", "()I", "")]
		public static int SC_SYMBOLOGY_INTERLEAVED_2_OF_5_get ()
		{
			if (id_SC_SYMBOLOGY_INTERLEAVED_2_OF_5_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_INTERLEAVED_2_OF_5_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_INTERLEAVED_2_OF_5_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_INTERLEAVED_2_OF_5_get);
		}

		/// <summary>
		/// Returns the KIX identifier; like all getters here it takes no arguments and returns a
		/// plain int.
		/// </summary>
		[Register ("SC_SYMBOLOGY_KIX_get", "()I", "")]
		public static int SC_SYMBOLOGY_KIX_get ()
		{
			if (id_SC_SYMBOLOGY_KIX_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_KIX_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_KIX_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_KIX_get);
		}

		[Register ("SC_SYMBOLOGY_MAXICODE_get", "()I", "")]
		public static int SC_SYMBOLOGY_MAXICODE_get ()
		{
			if (id_SC_SYMBOLOGY_MAXICODE_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_MAXICODE_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_MAXICODE_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_MAXICODE_get);
		}

		/// <summary>
		/// MICRO_PDF417 and PDF417 resolve different Java methods, so their results come from
		/// separate calls and separate cached IDs.
		/// </summary>
		[Register ("SC_SYMBOLOGY_MICRO_PDF417_get", "()I", "")]
		public static int SC_SYMBOLOGY_MICRO_PDF417_get ()
		{
			if (id_SC_SYMBOLOGY_MICRO_PDF417_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_MICRO_PDF417_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_MICRO_PDF417_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_MICRO_PDF417_get);
		}

		/// <summary>
		/// The MICRO_QR lookup uses its own name string; sharing the QR getter's ID would call the
		/// wrong Java method.
		/// </summary>
		[Register ("SC_SYMBOLOGY_MICRO_QR_get", "()I", "")]
		public static int SC_SYMBOLOGY_MICRO_QR_get ()
		{
			if (id_SC_SYMBOLOGY_MICRO_QR_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_MICRO_QR_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_MICRO_QR_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_MICRO_QR_get);
		}

		[Register ("SC_SYMBOLOGY_MSI_PLESSEY_get", "()I", "")]
		public static int SC_SYMBOLOGY_MSI_PLESSEY_get ()
		{
			if (id_SC_SYMBOLOGY_MSI_PLESSEY_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_MSI_PLESSEY_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_MSI_PLESSEY_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_MSI_PLESSEY_get);
		}

		[Register ("SC_SYMBOLOGY_PDF417_get", "()I", "")]
		public static int SC_SYMBOLOGY_PDF417_get ()
		{
			if (id_SC_SYMBOLOGY_PDF417_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_PDF417_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_PDF417_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_PDF417_get);
		}

		[Register ("SC_SYMBOLOGY_QR_get", "()I", "")]
		public static int SC_SYMBOLOGY_QR_get ()
		{
			if (id_SC_SYMBOLOGY_QR_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_QR_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_QR_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_QR_get);
		}

		/// <summary>
		/// Returns the RM4SCC identifier read through JNI on each call.
		/// </summary>
		[Register ("SC_SYMBOLOGY_RM4SCC_get", "()I", "")]
		public static int SC_SYMBOLOGY_RM4SCC_get ()
		{
			if (id_SC_SYMBOLOGY_RM4SCC_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_RM4SCC_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_RM4SCC_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_RM4SCC_get);
		}

		[Register ("SC_SYMBOLOGY_TWO_DIGIT_ADD_ON_get", "()I", "")]
		public static int SC_SYMBOLOGY_TWO_DIGIT_ADD_ON_get ()
		{
			if (id_SC_SYMBOLOGY_TWO_DIGIT_ADD_ON_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_TWO_DIGIT_ADD_ON_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_TWO_DIGIT_ADD_ON_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_TWO_DIGIT_ADD_ON_get);
		}

		/// <summary>
		/// UNKNOWN is fetched like any other symbology; this class gives it no special handling.
		/// </summary>
		[Register ("SC_SYMBOLOGY_UNKNOWN_get", "()I", "")]
		public static int SC_SYMBOLOGY_UNKNOWN_get ()
		{
			if (id_SC_SYMBOLOGY_UNKNOWN_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_UNKNOWN_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_UNKNOWN_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_UNKNOWN_get);
		}

		[Register ("SC_SYMBOLOGY_UPCA_get", "()I", "")]
		public static int SC_SYMBOLOGY_UPCA_get ()
		{
			if (id_SC_SYMBOLOGY_UPCA_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_UPCA_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_UPCA_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_UPCA_get);
		}

		/// <summary>
		/// Last getter in the class; the UPCE value is resolved and returned exactly like UPCA
		/// above.
		/// </summary>
		[Register ("SC_SYMBOLOGY_UPCE_get", "()I", "")]
		public static int SC_SYMBOLOGY_UPCE_get ()
		{
			if (id_SC_SYMBOLOGY_UPCE_get == IntPtr.Zero)
				id_SC_SYMBOLOGY_UPCE_get = JNIEnv.GetStaticMethodID (class_ref, "SC_SYMBOLOGY_UPCE_get", "()I");
			return JNIEnv.CallStaticIntMethod (class_ref, id_SC_SYMBOLOGY_UPCE_get);
		}
	}
}
#pragma warning restore 1591

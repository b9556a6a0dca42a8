/*
 * Binds the Java GalaxyCorePlusProfile class, a DeviceProfile subclass, to managed code. The
 * Context constructor creates the Java object through JNI and takes over its reference.
 * SetPreviewFrameRate calls a static Java method. SetupCameraParameters forwards to Java, and Java
 * reaches managed overrides through the registered handler and its n_ callback. Class and method
 * IDs sit in static fields, are resolved on first use and are shared by all instances.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Evsanix.Base.Camera.Profiles;

// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyCorePlusProfile']"
[global::Android.Runtime.Register ("com/evsanix/base/camera/profiles/GalaxyCorePlusProfile", DoNotGenerateAcw=true)]
public class GalaxyCorePlusProfile : global::Com.Evsanix.Base.Camera.Profiles.DeviceProfile {
	/// <summary>
	/// Cache for the Java class reference, filled by FindClass on the first read of class_ref.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/evsanix/base/camera/profiles/GalaxyCorePlusProfile", ref java_class_handle);
		}
	}

	/// <summary>
	/// ThresholdClass and ThresholdType name the Java class and managed type this binding covers;
	/// SetupCameraParameters compares the runtime type against ThresholdType to pick how it calls
	/// Java.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (GalaxyCorePlusProfile); }
	}

	/// <summary>
	/// Wraps a Java object that already exists; transfer decides whether this wrapper takes over
	/// the JNI reference.
	/// </summary>
	protected GalaxyCorePlusProfile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static IntPtr id_ctor_Landroid_content_Context_;
	// Metadata.xml XPath constructor reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyCorePlusProfile']/constructor[@name='GalaxyCorePlusProfile' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
	[Register (".ctor", "(Landroid/content/Context;)V", "")]
	public unsafe GalaxyCorePlusProfile (global::Android.Content.Context? p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
	{
		// If Handle is already set, a Java object is attached, so no second one is created.
		if (Handle != IntPtr.Zero)
			return;

		JValue* __args = stackalloc JValue [1];
		__args [0] = new JValue (p0);
		// For a managed subclass, the Java object is built from the subclass's own type, so its
		// Java counterpart, which routes overridden methods back to managed code, is created
		// instead of a plain GalaxyCorePlusProfile.
		if (((object) this).GetType () != typeof (GalaxyCorePlusProfile)) {
			SetHandle (
					JNIEnv.StartCreateInstance (((object) this).GetType (), "(Landroid/content/Context;)V", __args),
					JniHandleOwnership.TransferLocalRef);
			JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "(Landroid/content/Context;)V", __args);
			return;
		}

		if (id_ctor_Landroid_content_Context_ == IntPtr.Zero)
			id_ctor_Landroid_content_Context_ = JNIEnv.GetMethodID (class_ref, "<init>", "(Landroid/content/Context;)V");
		// SetHandle takes over the new local reference before FinishCreateInstance runs the
		// constructor, because that step uses Handle.
		SetHandle (
				JNIEnv.StartCreateInstance (class_ref, id_ctor_Landroid_content_Context_, __args),
				JniHandleOwnership.TransferLocalRef);
		JNIEnv.FinishCreateInstance (Handle, class_ref, id_ctor_Landroid_content_Context_, __args);
	}

	/// <summary>
	/// Static method ID for setPreviewFrameRate, cached after first use.
	/// </summary>
	static IntPtr id_setPreviewFrameRate_Landroid_hardware_Camera_Parameters_IZ;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyCorePlusProfile']/method[@name='setPreviewFrameRate' and count(parameter)=3 and parameter[1][@type='android.hardware.Camera.Parameters'] and parameter[2][@type='int'] and parameter[3][@type='boolean']]"
	[Register ("setPreviewFrameRate", "(Landroid/hardware/Camera$Parameters;IZ)V", "")]
	protected static unsafe void SetPreviewFrameRate (global::Android.Hardware.Camera.Parameters? p0, int p1, bool p2)
	{
		if (id_setPreviewFrameRate_Landroid_hardware_Camera_Parameters_IZ == IntPtr.Zero)
			id_setPreviewFrameRate_Landroid_hardware_Camera_Parameters_IZ = JNIEnv.GetStaticMethodID (class_ref, "setPreviewFrameRate", "(Landroid/hardware/Camera$Parameters;IZ)V");
		JValue* __args = stackalloc JValue [3];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		__args [2] = new JValue (p2);
		// Called on class_ref rather than Handle, since the Java method is static and needs no
		// instance.
		JNIEnv.CallStaticVoidMethod  (class_ref, id_setPreviewFrameRate_Landroid_hardware_Camera_Parameters_IZ, __args);
	}

	static Delegate cb_setupCameraParameters_Landroid_hardware_Camera_Parameters_F;
#pragma warning disable 0169
	/// <summary>
	/// Named as the third argument of the Register attribute on SetupCameraParameters; the delegate
	/// is built once and then reused as the native entry for Java calls to that method.
	/// </summary>
	static Delegate GetSetupCameraParameters_Landroid_hardware_Camera_Parameters_FHandler ()
	{
		if (cb_setupCameraParameters_Landroid_hardware_Camera_Parameters_F == null)
			cb_setupCameraParameters_Landroid_hardware_Camera_Parameters_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_SetupCameraParameters_Landroid_hardware_Camera_Parameters_F);
		return cb_setupCameraParameters_Landroid_hardware_Camera_Parameters_F;
	}

	/// <summary>
	/// Java calls land here: the managed peer and a Parameters wrapper are looked up, then the
	/// virtual managed method runs, so a subclass override is honoured.
	/// </summary>
	static void n_SetupCameraParameters_Landroid_hardware_Camera_Parameters_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
	{
		// DoNotTransfer, because these references still belong to the Java caller.
		var __this = global::Java.Lang.Object.GetObject<Com.Evsanix.Base.Camera.Profiles.GalaxyCorePlusProfile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera.Parameters> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.SetupCameraParameters (p0, p1);
	}
#pragma warning restore 0169

	static IntPtr id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyCorePlusProfile']/method[@name='setupCameraParameters' and count(parameter)=2 and parameter[1][@type='android.hardware.Camera.Parameters'] and parameter[2][@type='float']]"
	[Register ("setupCameraParameters", "(Landroid/hardware/Camera$Parameters;F)V", "GetSetupCameraParameters_Landroid_hardware_Camera_Parameters_FHandler")]
	public override unsafe void SetupCameraParameters (global::Android.Hardware.Camera.Parameters? p0, float p1)
	{
		if (id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F == IntPtr.Zero)
			id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F = JNIEnv.GetMethodID (class_ref, "setupCameraParameters", "(Landroid/hardware/Camera$Parameters;F)V");
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		// An exact GalaxyCorePlusProfile makes a virtual call. A managed subclass makes a
		// non-virtual call on ThresholdClass, so its base call runs this class's Java body instead
		// of bouncing back into its own override. That method ID is looked up again on every such
		// call.
		if (((object) this).GetType () == ThresholdType)
			JNIEnv.CallVoidMethod (Handle, id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F, __args);
		else
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setupCameraParameters", "(Landroid/hardware/Camera$Parameters;F)V"), __args);
	}

}

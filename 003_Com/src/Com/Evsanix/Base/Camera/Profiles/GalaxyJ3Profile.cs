/*
 * Binds the Java GalaxyJ3Profile class, a DeviceProfile subclass, to managed code, with only a
 * wrapping constructor and setupCameraParameters. Managed calls go out to Java through a cached
 * method ID. Java calls come back in through the handler named in the Register attribute, which
 * reaches the managed virtual method. The Java class reference and the IDs are static and resolved
 * lazily.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Evsanix.Base.Camera.Profiles;

// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyJ3Profile']"
[global::Android.Runtime.Register ("com/evsanix/base/camera/profiles/GalaxyJ3Profile", DoNotGenerateAcw=true)]
public class GalaxyJ3Profile : global::Com.Evsanix.Base.Camera.Profiles.DeviceProfile {
	/// <summary>
	/// Holds the Java class reference once class_ref has looked it up.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/evsanix/base/camera/profiles/GalaxyJ3Profile", ref java_class_handle);
		}
	}

	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (GalaxyJ3Profile); }
	}

	/// <summary>
	/// Used to wrap an existing Java object; no Java object is created here.
	/// </summary>
	protected GalaxyJ3Profile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static Delegate cb_setupCameraParameters_Landroid_hardware_Camera_Parameters_F;
#pragma warning disable 0169
	/// <summary>
	/// The runtime finds this method through the Register attribute's third argument; it creates
	/// the callback delegate on the first request and returns the cached one afterwards.
	/// </summary>
	static Delegate GetSetupCameraParameters_Landroid_hardware_Camera_Parameters_FHandler ()
	{
		if (cb_setupCameraParameters_Landroid_hardware_Camera_Parameters_F == null)
			cb_setupCameraParameters_Landroid_hardware_Camera_Parameters_F = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, float>) n_SetupCameraParameters_Landroid_hardware_Camera_Parameters_F);
		return cb_setupCameraParameters_Landroid_hardware_Camera_Parameters_F;
	}

	/// <summary>
	/// Turns the raw JNI handles back into managed objects and calls the virtual
	/// SetupCameraParameters, so a managed subclass override is what runs.
	/// </summary>
	static void n_SetupCameraParameters_Landroid_hardware_Camera_Parameters_F (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, float p1)
	{
		var __this = global::Java.Lang.Object.GetObject<Com.Evsanix.Base.Camera.Profiles.GalaxyJ3Profile> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
		var p0 = global::Java.Lang.Object.GetObject<global::Android.Hardware.Camera.Parameters> (native_p0, JniHandleOwnership.DoNotTransfer);
		__this.SetupCameraParameters (p0, p1);
	}
#pragma warning restore 0169

	static IntPtr id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyJ3Profile']/method[@name='setupCameraParameters' and count(parameter)=2 and parameter[1][@type='android.hardware.Camera.Parameters'] and parameter[2][@type='float']]"
	[Register ("setupCameraParameters", "(Landroid/hardware/Camera$Parameters;F)V", "GetSetupCameraParameters_Landroid_hardware_Camera_Parameters_FHandler")]
	public override unsafe void SetupCameraParameters (global::Android.Hardware.Camera.Parameters? p0, float p1)
	{
		if (id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F == IntPtr.Zero)
			id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F = JNIEnv.GetMethodID (class_ref, "setupCameraParameters", "(Landroid/hardware/Camera$Parameters;F)V");
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		// A virtual call when this is exactly GalaxyJ3Profile. For a managed subclass, the
		// non-virtual call runs the Java body of GalaxyJ3Profile itself, so a subclass's base call
		// does not loop back into its own override.
		if (((object) this).GetType () == ThresholdType)
			JNIEnv.CallVoidMethod (Handle, id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F, __args);
		else
			JNIEnv.CallNonvirtualVoidMethod (Handle, ThresholdClass, JNIEnv.GetMethodID (ThresholdClass, "setupCameraParameters", "(Landroid/hardware/Camera$Parameters;F)V"), __args);
	}

}

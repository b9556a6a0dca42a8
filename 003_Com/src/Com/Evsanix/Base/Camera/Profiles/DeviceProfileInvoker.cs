/*
 * Gives the Java DeviceProfile class a concrete managed wrapper, which holds a Java DeviceProfile
 * object whose managed type is only known as DeviceProfile. It forwards setupCameraParameters to
 * that object through JNI.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Evsanix.Base.Camera.Profiles;

[global::Android.Runtime.Register("com/evsanix/base/camera/profiles/DeviceProfile", DoNotGenerateAcw=true)]
internal class DeviceProfileInvoker : global::Com.Evsanix.Base.Camera.Profiles.DeviceProfile {
	/// <summary>
	/// Method ID shared by all instances; zero means it has not been looked up yet.
	/// </summary>
	static IntPtr id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F;

	public DeviceProfileInvoker (IntPtr handle, JniHandleOwnership transfer) : base (handle, transfer)
	{
	}

	protected override Type ThresholdType => typeof (DeviceProfileInvoker);

	[Register ("setupCameraParameters", "(Landroid/hardware/Camera$Parameters;F)V", "GetSetupCameraParameters_Landroid_hardware_Camera_Parameters_FHandler")]
	public override unsafe void SetupCameraParameters (global::Android.Hardware.Camera.Parameters? p0, float p1)
	{
		if (id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F == IntPtr.Zero)
			id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F = JNIEnv.GetMethodID (class_ref, "setupCameraParameters", "(Landroid/hardware/Camera$Parameters;F)V");
		JValue* __args = stackalloc JValue [2];
		__args [0] = new JValue (p0);
		__args [1] = new JValue (p1);
		// Always a virtual call, so the Java object's own implementation runs.
		JNIEnv.CallVoidMethod (Handle, id_setupCameraParameters_Landroid_hardware_Camera_Parameters_F, __args);
	}
}

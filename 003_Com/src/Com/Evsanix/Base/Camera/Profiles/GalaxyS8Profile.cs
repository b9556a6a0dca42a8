/*
 * Binds GalaxyS8Profile, a PhaseAfProfile subclass, and exposes its static Java getSettings method
 * as a protected static Settings property. The property hides any inherited member of that name
 * and calls Java on every read, with the method ID cached after the first read.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Evsanix.Base.Camera.Profiles;

// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyS8Profile']"
[global::Android.Runtime.Register ("com/evsanix/base/camera/profiles/GalaxyS8Profile", DoNotGenerateAcw=true)]
public class GalaxyS8Profile : global::Com.Evsanix.Base.Camera.Profiles.PhaseAfProfile {
	/// <summary>
	/// Cache for the Java class reference that class_ref fills on first use.
	/// </summary>
	internal static IntPtr java_class_handle;
	internal static IntPtr class_ref {
		get {
			return JNIEnv.FindClass ("com/evsanix/base/camera/profiles/GalaxyS8Profile", ref java_class_handle);
		}
	}

	/// <summary>
	/// Identifies this Java class and managed type to the base binding.
	/// </summary>
	protected override IntPtr ThresholdClass {
		get { return class_ref; }
	}

	protected override global::System.Type ThresholdType {
		get { return typeof (GalaxyS8Profile); }
	}

	protected GalaxyS8Profile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}

	static IntPtr id_getSettings;
	// Metadata.xml XPath method reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyS8Profile']/method[@name='getSettings' and count(parameter)=0]"
	protected static unsafe new global::Com.Evsanix.Base.Camera.Profiles.DeviceProfile.Settings Settings {
		[Register ("getSettings", "()Lcom/evsanix/base/camera/profiles/DeviceProfile$Settings;", "GetGetSettingsHandler")]
		get {
			// Resolved once with GetStaticMethodID because getSettings is static.
			if (id_getSettings == IntPtr.Zero)
				id_getSettings = JNIEnv.GetStaticMethodID (class_ref, "getSettings", "()Lcom/evsanix/base/camera/profiles/DeviceProfile$Settings;");
			// The wrapper takes over the local reference Java returns.
			return global::Java.Lang.Object.GetObject<global::Com.Evsanix.Base.Camera.Profiles.DeviceProfile.Settings> (JNIEnv.CallStaticObjectMethod  (class_ref, id_getSettings), JniHandleOwnership.TransferLocalRef)!;
		}
	}
}

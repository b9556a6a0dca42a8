/*
 * Managed wrapper for the Java GalaxyS6EdgeProfile, a PhaseAfProfile subclass; its only member is
 * the constructor that wraps an existing Java object.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Evsanix.Base.Camera.Profiles;

// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyS6EdgeProfile']"
[global::Android.Runtime.Register ("com/evsanix/base/camera/profiles/GalaxyS6EdgeProfile", DoNotGenerateAcw=true)]
public class GalaxyS6EdgeProfile : global::Com.Evsanix.Base.Camera.Profiles.PhaseAfProfile {

	/// <summary>
	/// Transfer says whether the JNI reference passes to this wrapper.
	/// </summary>
	protected GalaxyS6EdgeProfile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}

/*
 * Managed wrapper for the Java GalaxyA8Profile, a PhaseAfProfile subclass; it adds nothing of its
 * own, so its behaviour comes from PhaseAfProfile.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Evsanix.Base.Camera.Profiles;

// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyA8Profile']"
[global::Android.Runtime.Register ("com/evsanix/base/camera/profiles/GalaxyA8Profile", DoNotGenerateAcw=true)]
public class GalaxyA8Profile : global::Com.Evsanix.Base.Camera.Profiles.PhaseAfProfile {

	/// <summary>
	/// Wraps an existing Java object; transfer decides who owns the reference.
	/// </summary>
	protected GalaxyA8Profile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}

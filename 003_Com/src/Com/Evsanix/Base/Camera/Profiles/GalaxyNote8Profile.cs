/*
 * Managed wrapper for the Java GalaxyNote8Profile, a PhaseAfProfile subclass; it declares only the
 * wrapping constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Evsanix.Base.Camera.Profiles;

// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyNote8Profile']"
[global::Android.Runtime.Register ("com/evsanix/base/camera/profiles/GalaxyNote8Profile", DoNotGenerateAcw=true)]
public class GalaxyNote8Profile : global::Com.Evsanix.Base.Camera.Profiles.PhaseAfProfile {

	/// <summary>
	/// Wraps an existing Java object; transfer sets reference ownership.
	/// </summary>
	protected GalaxyNote8Profile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}

/*
 * Managed wrapper for the Java GalaxyS7Profile, a PhaseAfProfile subclass; it declares only the
 * wrapping constructor.
 */
using System;
using System.Runtime.CompilerServices;
using Android.Runtime;

namespace Com.Evsanix.Base.Camera.Profiles;

// Metadata.xml XPath class reference: path="/api/package[@name='com.evsanix.base.camera.profiles']/class[@name='GalaxyS7Profile']"
[global::Android.Runtime.Register ("com/evsanix/base/camera/profiles/GalaxyS7Profile", DoNotGenerateAcw=true)]
public class GalaxyS7Profile : global::Com.Evsanix.Base.Camera.Profiles.PhaseAfProfile {

	/// <summary>
	/// Wraps an existing Java object; transfer sets reference ownership.
	/// </summary>
	protected GalaxyS7Profile (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
	{
	}
}

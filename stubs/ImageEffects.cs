// Stand-in for the camera image effects (Unity Standard Assets' ImageEffects and CinematicEffects,
// Amplify Motion): plain components on the camera that hold their settings; nothing is rendered.
using UnityEngine;

namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : MonoBehaviour
	{
		public float blurSize = 3f;
	}

	public class MotionBlur : MonoBehaviour { }

	public class DepthOfField : MonoBehaviour { }

	public class DepthOfFieldDeprecated : MonoBehaviour { }
}

namespace UnityStandardAssets.CinematicEffects
{
	public class AmbientOcclusion : MonoBehaviour { }
}

public class AmplifyMotionEffect : MonoBehaviour { }

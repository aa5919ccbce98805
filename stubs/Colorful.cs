// Stand-in for the Colorful image-effects package: the effects as Behaviours with the fields the
// game sets. Nothing is drawn.
using UnityEngine;

namespace Colorful
{
	public class AnalogTV : MonoBehaviour { public float NoiseIntensity; }
	public class Glitch : MonoBehaviour { }
	public class LoFiPalette : MonoBehaviour { public float Amount; }
	public class GaussianBlur : MonoBehaviour { public float Amount; }
	public class Frost : MonoBehaviour { public float Darkness; }
}

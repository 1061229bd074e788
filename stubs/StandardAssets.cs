// Stand-ins for the Standard Assets blur effect and the device vibration plug-in: there is no renderer and no
// device here, so the blur is only a behaviour to switch on and off, and a vibration does nothing.
namespace UnityStandardAssets.ImageEffects
{
	public class BlurOptimized : UnityEngine.MonoBehaviour
	{
	}
}

public static class Vibration
{
	public static void Vibrate(long milliseconds)
	{
	}
}

// Stand-in for the CnControls input asset: down holds this frame's buttons.
namespace CnControls;

public static class CnInputManager
{
    public static string[] down = [];
    public static bool GetButtonDown(string name) => down.Contains(name);
}

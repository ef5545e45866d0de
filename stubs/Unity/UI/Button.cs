// Stand-in for Unity's uGUI Selectable and Button: not the real uGUI. Nothing here uses them but
// the store scripts' declarations.
namespace UnityEngine.UI
{
    public class Selectable : MonoBehaviour { }
    public class Button : Selectable { }
}

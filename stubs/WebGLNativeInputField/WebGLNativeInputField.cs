// Stand-in for the WebGL native input field plug-in: an InputField with the three strings of the
// browser's input dialog.
using UnityEngine.UI;

public class WebGLNativeInputField : InputField
{
    public string m_DialogTitle = "Input Text";
    public string m_DialogOkBtn = "OK";
    public string m_DialogCancelBtn = "Cancel";
}

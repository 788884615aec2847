/*
 * Password change contract with two message labels, new and re-entered password fields the caller
 * reads, and an OK slot.
 */
namespace Vallalor.Babel.View
{
    public interface IGlChangePasswdView : IBabelView
    {
        string Message1LabelText { set; }

        string Message2LabelText { set; }

        string PasswdLabelText { set; }
                
        string ReenterPasswdLabelText { set; }

       

        string OkButtonText { set; }

        string NewPasswd { get; set; }

        string ReenteredPasswd { get; set; }      

        ButtonClicked OkButtonClicked { get; set; }
    }
}

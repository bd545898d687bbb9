// Stands in for Media Center: the dialogs it shows and the media it plays for an add-in, printed
// on the console. A dialog's answer is a line of standard input naming one of its buttons, the
// first of its buttons when input ends, or DialogAnswer when that is set.
using System;

namespace Microsoft.MediaCenter
{
    [Flags]
    public enum DialogButtons
    {
        Ok = 1,
        No = 2,
        Yes = 4
    }

    public enum DialogResult
    {
        Ok = 1,
        No = 2,
        Yes = 4
    }

    public enum MediaType
    {
        Video
    }

    public class MediaCenterEnvironment
    {
        private MediaExperience m_oMediaExperience = new MediaExperience();

        /// <summary>
        /// Not Media Center's own: when a test sets it, every dialog is answered with it.
        /// </summary>
        public DialogResult? DialogAnswer { get; set; }

        public Version Version
        {
            get { return typeof(MediaCenterEnvironment).Assembly.GetName().Version; }
        }

        public MediaExperience MediaExperience
        {
            get { return m_oMediaExperience; }
        }

        public DialogResult Dialog(string sText, string sCaption, DialogButtons buttons, int nTimeout, bool bModal)
        {
            Console.WriteLine("Media Center: dialog \"{0}\": {1} [{2}]", sCaption, sText, buttons);
            if (DialogAnswer.HasValue)
                return DialogAnswer.Value;
            string sLine;
            while ((sLine = Console.In.ReadLine()) != null)
            {
                DialogButtons answer;
                if (Enum.TryParse(sLine.Trim(), true, out answer) && Enum.IsDefined(typeof(DialogButtons), answer) && (buttons & answer) != 0)
                    return (DialogResult)answer;
            }
            // The lowest flag of the buttons is the first of them.
            return (DialogResult)(buttons & ~(buttons - 1));
        }

        public bool PlayMedia(MediaType mediaType, object oMedia, bool bAddToQueue)
        {
            Console.WriteLine("Media Center: play {0} {1}", mediaType, oMedia);
            return true;
        }
    }
}

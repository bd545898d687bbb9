// Stands in for Media Center: a command that a page's button invokes.
using System;

namespace Microsoft.MediaCenter.UI
{
    public class Command
    {
        public event EventHandler Invoked;

        public void Invoke()
        {
            Invoked?.Invoke(this, EventArgs.Empty);
        }
    }
}

/*
 * Opens a click URL in an external handler, but only when it parses as an absolute http or https
 * URI; anything else is logged at debug level and dropped.
 */
namespace client
{
    public class BrowserLaunch
    {
        private InternalLogger logger;

        public BrowserLaunch(InternalLogger logger)
        {
            this.logger = logger;
        }

        /**
         * Launch URL
         */
        public void launch(string url)
        {
            System.Uri uri;
            // Relative strings fail TryCreate, and any other scheme, such as file or mailto, is
            // rejected by the check below.
            if (!System.Uri.TryCreate(url, System.UriKind.Absolute, out uri)
                || (uri.Scheme != System.Uri.UriSchemeHttp && uri.Scheme != System.Uri.UriSchemeHttps))
            {
                logger.Debug("Click URL is not an http or https link, browser not launched: " + url);
                return;
            }
            try
            {
                System.Diagnostics.Process.Start(uri.AbsoluteUri);
            }
            catch (System.ComponentModel.Win32Exception e)
            {
                logger.Error("Win32 exception when launching browser for click URL", e);
            }
        }

    }
}

/*
 * Holds an optional DRM key as bytes and an optional DRM file path, both null until set. The has
 * methods report only whether each is non-null, so an empty array or an empty path still counts as
 * present.
 */
using System.Text;

namespace client.player
{
	public class DrmInfo
	{
		private byte[] drmKeyData;
        private string drmFilePath;

        public DrmInfo ( )
        {
            this.drmKeyData = null;
            this.drmFilePath = null;
        }

        public bool hasDrmKey ( )
        {
            if (this.drmKeyData == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public bool hasDrmFilePath ( )
        {
            if (this.drmFilePath == null)
            {
                return false;
            }
            else
            {
                return true;
            }
        }

        public string getDrmFilePath ( )
        {
            return this.drmFilePath;
        }

        public void setDrmFilePath(string drmFilePath)
        {
            this.drmFilePath = drmFilePath;
        }

        public byte[] getDrmKeyData ( )
        {
            return this.drmKeyData;
        }

        public void setDrmKeyData(byte[] drmKey)
        {
            // The caller's array reference is kept as is, so later changes to that array show
            // through getDrmKeyData.
            this.drmKeyData = drmKey;
        }

        public  string toString ( )
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("hasDrmKey:");
            sb.Append(this.hasDrmKey());
            sb.Append("\n");

            // Key bytes are never written out; a present key only adds a blank line, while a
            // present path is printed in full.
            if (this.hasDrmKey())
            {
                sb.Append("\n");
            }

            sb.Append("hasDrmFilePath:");
            sb.Append(this.hasDrmFilePath());
            sb.Append("\n");

            if (this.hasDrmFilePath())
            {
                sb.Append(this.drmFilePath);
                sb.Append("\n");
            }

            return sb.ToString();
        }
	}
}

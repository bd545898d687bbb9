// Stands in for Media Center: a list that its pages show.
using System.Collections;

namespace Microsoft.MediaCenter.UI
{
    public class ArrayListDataSet : ArrayList
    {
    }
}

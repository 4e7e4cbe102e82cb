/*
 * Stores one bookmark's document, name and scroll offset; ToString shows only the name.
 */
namespace XmlBookReader
{
    public class Bookmark
    {
        public string DocumentName;
        public string BookmarkName;
        public double Scroll;

        public override string ToString()
        {
            return BookmarkName;
        }
    }
}

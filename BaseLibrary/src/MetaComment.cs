/*
 * Notes that travel with a buffer, packet or property: decode errors and warnings collected on the
 * way, shown later beside the item they describe. A null MetaComment means "no notes", so the
 * static helpers create one on first use.
 */
using System.Collections.Generic;

namespace BaseLibrary
{
    public class MetaCommentEntry
    {
        public string text;
        public bool justWarning;

        public MetaCommentEntry()
        {
        }

        public MetaCommentEntry(string text, bool justWarning = false)
        {
            this.text = text;
            this.justWarning = justWarning;
        }

        public override string ToString()
        {
            return text;
        }
    }

    public class MetaComment
    {
        public List<MetaCommentEntry> commentList = new List<MetaCommentEntry>();

        public MetaCommentEntry this[int index]
        {
            get { return commentList[index]; }
        }

        public static void AddError(ref MetaComment mc, string text)
        {
            if (mc == null) mc = new MetaComment();
            mc.commentList.Add(new MetaCommentEntry(text));
        }

        public static void Copy(ref MetaComment mc, MetaCommentEntry entry)
        {
            if (entry == null) return;
            if (mc == null) mc = new MetaComment();
            mc.commentList.Add(entry);
        }

        public static void Transfer(ref MetaComment mc, MetaComment from)
        {
            if (from == null || from == mc) return;
            foreach (MetaCommentEntry entry in from.commentList)
            {
                Copy(ref mc, entry);
            }
        }

        public override string ToString()
        {
            return string.Join(", ", commentList);
        }
    }
}

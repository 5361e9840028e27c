/*
 * Holds a free-text comment as a viewer row and a log entry, and serves as the base for records
 * that build their own comment text. The comment fills the Comment column and Port is left blank;
 * other columns come from the base record.
 */
using System.IO;
using System.Windows.Forms;

namespace Network {
    public class PacketRecordComment : PacketRecord {
        public string comment;

        public PacketRecordComment() {} // Empty constructor for subclasses

        public PacketRecordComment(string comment) {
            this.comment = comment;
        }

        public override string FillField(string columnName) {
            switch (columnName) {
                case "Comment":
                    return comment;
                case "Port":
                    return "";
            }

            return base.FillField(columnName);
        }

        public override void SetColor(ListViewItem lvi) {
            // Rows are recoloured only when a colour was set, and the comment then becomes the
            // tooltip.
            if (color.HasValue) {
                lvi.ToolTipText = comment;
                lvi.BackColor = color.Value;
            }
        }

        public override void LogToFile(StreamWriter sw, string header = null) {
            if (header != null)
                sw.WriteLine(LogToFileCommon() + string.Format("{0}: {1}", header, comment));
            else
                sw.WriteLine(LogToFileCommon() + comment);
            sw.WriteLine("");
        }
    }
}

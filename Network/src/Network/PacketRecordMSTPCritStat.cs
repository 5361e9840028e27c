/*
 * Comment record whose columns all come from the comment base.
 */
namespace Network {
    public class PacketRecordMSTPCritStat : PacketRecordComment {
        public override string FillField(string columnName) {
            return base.FillField(columnName);
        }
    }
}

/*
 * Holds a point in time as whole seconds and nanoseconds since 1970 UTC, both unsigned 32-bit, and
 * writes them to a buffer as two big-endian 32-bit words. Instances come from the current time,
 * from a DateTime, or from a decoded buffer. The comparison and subtraction operators combine the
 * two fields into total nanoseconds.
 */
namespace BaseLibrary {

    // internally: seconds since 1970 UTC,
    // only used for 32 bit encode/decode
    // with some care survives 2^32 UTC seconds

    public class Timestamp {
        uint seconds, nanoseconds;

        uint startSeconds;

        // constructors

        public Timestamp() {
            TimeStampHelper(System.DateTime.UtcNow);
        }

        // protocollers
        public Timestamp(BuildBufferBase bbuf) {
            // Reads seconds then nanoseconds, the order Encode writes them. In a new instance
            // startSeconds and seconds are both zero, so after the subtraction seconds equals the
            // decoded value.
            uint val = bbuf.DecodeUInt32();
            if (startSeconds == 0) startSeconds = seconds;
            seconds = val - startSeconds;

            nanoseconds = bbuf.DecodeUInt32();
        }

        public Timestamp(System.DateTime msoftFormatLocalTime) {
            // ToUniversalTime treats a DateTime of unspecified kind as local time.
            TimeStampHelper(msoftFormatLocalTime.ToUniversalTime());
        }

        void TimeStampHelper(System.DateTime tNowUTC) {
            // DateTime ticks are 100 ns, so 15,000,000 ticks after the epoch give seconds 1 and
            // nanoseconds 5,000,000 × 100 = 500,000,000.
            long ticksSince1970 = tNowUTC.Ticks - new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).Ticks;
            seconds = (uint)(ticksSince1970 / 10000000);      // seconds since 1970
            nanoseconds = (uint)((ticksSince1970 % 10000000) * 100);
        }

        public void Encode(BuildBufferBase bbuf) {
            bbuf.AddUInt32(seconds);
            bbuf.AddUInt32(nanoseconds);
        }

        public override string ToString() {
            // to GMT as close to protocol as possible
            System.DateTime dt = GetUTCtime();
            // Prints microseconds as six digits, so 500,000,000 ns shows as .500000.
            return dt.ToString("HH:mm:ss") + '.' + (nanoseconds / 1000).ToString("d6");
        }

        // seconds since 1970
        System.DateTime GetUTCtime() {
            long ticks = seconds * 10000000L + (long)nanoseconds / 100;
            ticks += new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc).Ticks;

            return new System.DateTime(ticks);
        }

        public string ToStringFormatLong() {
            // to long string local time format
            System.DateTime dt = GetUTCtime();
            // The rebuilt DateTime has unspecified kind, which ToLocalTime treats as UTC.
            System.DateTime st = dt.ToLocalTime();
            return st.ToString("yyyy/MM/dd HH:mm:ss") + '.' + (nanoseconds / 1000).ToString("d6");
        }


        /// <summary>
        /// Returns t1 - t2 in nanoseconds and expects t1 to be no earlier than t2. Example, t1 = 5
        /// s 100 ns and t2 = 3 s 900,000,000 ns: (5 - 3 - 1) s gives 1,000,000,000; adding 100 and
        /// 1,000,000,000 - 900,000,000 gives 1,100,000,100.
        /// </summary>
        public static ulong operator -(Timestamp t1, Timestamp t2) {

            ulong result;
            if (t2.seconds == t1.seconds) {
                result = (t1.nanoseconds - t2.nanoseconds);
            } else {
                result = (t1.seconds - t2.seconds - 1) * 1000000000ul;
                ulong nsec1 = t1.nanoseconds;
                ulong nsec2 = 1000000000 - t2.nanoseconds;
                result += nsec1 + nsec2;
            }
            return result;
        }

        public static bool operator <=(Timestamp t1, Timestamp t2) {
            ulong t;
            // Seconds are widened to ulong before multiplying, so even 2^32 seconds × 10^9 fits.
            t = t1.seconds * 1000000000ul + t1.nanoseconds;
            ulong t22;
            t22 = t2.seconds * 1000000000ul + t2.nanoseconds;
            return t <= t22;

        }

        public static bool operator >=(Timestamp t1, Timestamp t2) {


            ulong rez;
            rez = t1.seconds * 1000000000ul + t1.nanoseconds;

            ulong rez2;
            rez2 = t2.seconds * 1000000000ul + t2.nanoseconds;
            return rez >= rez2;
        }



        /// <summary>
        /// Returns 1, -1 or 0 from the same nanosecond totals the operators use.
        /// </summary>
        public static int Compare(Timestamp t1, Timestamp t2) {
            ulong rez;
            rez = t1.seconds * 1000000000ul + t1.nanoseconds;

            ulong rez2;
            rez2 = t2.seconds * 1000000000ul + t2.nanoseconds;
            if (rez > rez2) return 1;
            else if (rez < rez2) return -1;
            else return 0;
        }
    }
}

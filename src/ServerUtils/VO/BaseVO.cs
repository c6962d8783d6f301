using System;

namespace ServerUtils.VO
{
    /// <summary>
    /// Common base of the value objects. The server carries times as Unix time in milliseconds
    /// since 1970-01-01 UTC; these helpers turn them into UTC DateTime values and back.
    /// </summary>
    public class BaseVO
    {
        private static readonly long TICKS_AT_EPOCH = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks;

        public BaseVO()
        {
        }

        /// <summary>
        /// Milliseconds since 1970 UTC to a UTC DateTime; 0 gives the epoch itself.
        /// </summary>
        protected DateTime UnixToCSharpTime(long epoch)
        {
            return new DateTime(TICKS_AT_EPOCH + epoch * TimeSpan.TicksPerMillisecond, DateTimeKind.Utc);
        }

        /// <summary>
        /// A UTC DateTime to milliseconds since 1970 UTC. A local time is converted to UTC first;
        /// an unspecified kind is taken as UTC, as the values made by UnixToCSharpTime are.
        /// </summary>
        protected long CSharpToUnixTime(DateTime time)
        {
            if (time.Kind == DateTimeKind.Local)
            {
                time = time.ToUniversalTime();
            }
            return (time.Ticks - TICKS_AT_EPOCH) / TimeSpan.TicksPerMillisecond;
        }
    }
}

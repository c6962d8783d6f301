// Replacement for the Umeng analytics plugin (Umeng.Analytics): a plain stand-in written from this project's callers; it records each call in a public list and prints it to standard error.
using System.Collections.Generic;
using System.Linq;

namespace Umeng
{
	public static class Analytics
	{
		/// <summary>One recorded call.</summary>
		public sealed class Entry
		{
			public string EventId;
			public string Label;
			public Dictionary<string, string> Attributes;
			public int Value;

			public override string ToString()
			{
				string attrs = Attributes == null ? "" : " {" + string.Join(", ", Attributes.Select(kv => kv.Key + "=" + kv.Value)) + "}";
				return "[umeng] " + EventId + (Label != null ? " " + Label : "") + attrs + (Attributes != null ? " " + Value : "");
			}
		}

		public static readonly List<Entry> Events = new List<Entry>();
		public static string AppKey { get; private set; }
		public static string ChannelId { get; private set; }
		public static bool LogEnabled { get; private set; }

		public static void StartWithAppKeyAndChannelId(string appKey, string channelId)
		{
			AppKey = appKey;
			ChannelId = channelId;
			System.Console.Error.WriteLine("[umeng] start " + appKey + " " + channelId);
		}

		/// <summary>
		/// The flag is only stored here and Record prints every call whatever its value, unlike the
		/// Umeng SDK, where it switches the SDK's own log output.
		/// </summary>
		public static void SetLogEnabled(bool value) { LogEnabled = value; }

		public static void Event(string eventId, string label)
		{
			Record(new Entry { EventId = eventId, Label = label });
		}

		public static void Event(string eventId, Dictionary<string, string> attributes, int value)
		{
			Record(new Entry { EventId = eventId, Attributes = attributes == null ? null : new Dictionary<string, string>(attributes), Value = value });
		}

		static void Record(Entry e)
		{
			lock (Events)
				Events.Add(e);
			System.Console.Error.WriteLine(e.ToString());
		}
	}
}

using System;

namespace client.player
{
	/// <summary>
	/// Gives an enum field a text of its own, such as "medrect" for banner_type.MEDRECT.
	/// </summary>
	[AttributeUsage(AttributeTargets.Field)]
	public class StringValueAttribute : Attribute
	{
		private string value;

		public StringValueAttribute(string value) {
			this.value = value;
		}

		public string Value {
			get { return value; }
		}
	}
}

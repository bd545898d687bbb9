using System.Collections.Generic;

namespace client.player
{
	/// <summary>
	/// Represents a class to act as the top level container to provide the
	/// the player all of the necessary objects to layout and display a specific
	/// text smart creative on the video player.
	/// </summary>
	public class TextInfo
	{
		private VerticalJustification vjustify;
		/// <summary>
		/// PlayFile fills this with three lines per text ad, in order: title, description,
		/// destination. The list is stored as passed, not copied.
		/// </summary>
		private List<TextLine> textLines;

        /// <summary>
		/// Returns the vertical justiifcation of where the text smart creative 
		/// should be layed out on the associated video player.
		/// </summary>
		/// <returns>the vertical justification of the text smart creative</returns>
		public VerticalJustification getVjustify()
		{
			return vjustify;
		}

		/// <summary>
		/// Sets the vertical location to assign the text smart creative.
		/// </summary>
		/// <param name="vjustify"></param>
		public void setVjustify(VerticalJustification vjustify)
		{
			this.vjustify = vjustify;
		}

		/// <summary>
		/// Returns the collection of <see cref="client.player.TextLine"/>
		/// within the requested text smart creative.
		/// </summary>
		/// <returns>collection of TextLines</returns>
		public List<TextLine> getTextLines()
		{
			return textLines;
		}

		/// <summary>
		/// Assigns the collection of <see cref="client.player.TextLine"/> to set 
		/// for the text smart creative object.
		/// </summary>
		/// <param name="textLines"></param>
		public void setTextLines(List<TextLine> textLines)
		{
			this.textLines = textLines;
		}
		
	}
}

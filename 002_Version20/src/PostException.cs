using System;

namespace Version2_0
{
	/// <summary>
	/// Thrown by IPhone when the server's answer to a post can't be read.
	/// </summary>
	public class PostException : Exception
	{
		public string Post;

		public PostException(string post, Exception inner) : base("Invalid answer to post: " + post, inner)
		{
			Post = post;
		}
	}
}

using System;
using System.Reflection;
using System.IO;

namespace EmbeddedResource
{
	/// <summary>
	/// Provides for reading text stored in EmbeddedResources.
	/// </summary>
	public class EmbeddedResourceTextReader
	{
		/// <summary>
		/// Constructor
		/// </summary>
		public EmbeddedResourceTextReader()
		{
		}

		/// <summary>
		/// Gets text from the EmbeddedResources.
		/// Intended to be used from within the local library.
		/// </summary>
		/// <param name="resourceName">The name of the resource</param>
		/// <returns></returns>
		internal string GetFromResources(string resourceName)
		{
			// Resource names are prefixed with "BookReader.". A missing resource gives a null
			// stream, so StreamReader throws, and that is rethrown with the name that was tried.
			Assembly asm = this.GetType().Assembly;
			using ( Stream stream = asm.GetManifestResourceStream("BookReader." + resourceName) )
			{
				try
				{
					using ( StreamReader sr = new StreamReader(stream) )
					{
						return sr.ReadToEnd();
					}
				}
				catch ( Exception ex )
				{
					throw new Exception(
						"Error retrieving from Resources.   Tried 'BookReader." + resourceName + "'\r\n" + ex.ToString() );
				}
			}
		}
	}
}

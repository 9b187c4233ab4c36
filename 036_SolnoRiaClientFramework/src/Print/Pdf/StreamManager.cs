using System;
using System.Collections.Generic;
using System.IO;

namespace SolnoRia.ClientFramework.Print.Pdf
{
	/// <summary>
	/// Provides a static mapping from IDs to managed streams.
	/// </summary>
	internal static class StreamManager
	{
		private static readonly Object _syncRoot = new Object();

		/// <summary>
		/// IDs start at 1, and removal never moves the counter back, so Register does not hand out
		/// the same ID twice.
		/// </summary>
		private static int _nextId = 1;
		private static readonly Dictionary<int, Stream> _files = new Dictionary<int, Stream>();

		/// <summary>
		/// Registers a stream in the stream mapping.
		/// </summary>
		/// <param name="stream">The stream to register.</param>
		/// <returns>The ID of the newly registered stream.</returns>
		/// <exception cref="System.ArgumentNullException"><paramref name="stream"/> is <c>null</c>.</exception>
		public static int Register(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException("stream");
			}

			lock (_syncRoot)
			{
				// The ID is read and incremented inside the lock so two threads cannot get the
				// same ID.
				int id = _nextId++;
				_files.Add(id, stream);
				return id;
			}
		}

		/// <summary>
		/// Unregisters a stream from the stream mapping.
		/// </summary>
		/// <param name="id">The ID of the stream to unregister. If the ID is not already registered, this method has no effect.</param>
		public static void Unregister(int id)
		{
			lock (_syncRoot)
			{
				// Only drops the mapping; the stream is not closed or disposed here.
				_files.Remove(id);
			}
		}

		/// <summary>
		/// Returns the stream with the specified ID.
		/// </summary>
		/// <param name="id">The ID of the stream to get.</param>
		/// <returns>The stream with the specified ID, or <c>null</c> if the specified ID is not registered.</returns>
		public static Stream Get(int id)
		{
			lock (_syncRoot)
			{
				Stream stream;
				// On a miss TryGetValue leaves stream as null, and that null is returned.
				_files.TryGetValue(id, out stream);
				return stream;
			}
		}
	}
}

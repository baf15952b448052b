/*
 * Copies a web resource into a local file on the calling thread, raising DownloadStatusChanged
 * before and after the transfer and DownloadProgressChanged after each chunk written. The event
 * arguments carry no data, so handlers must read the downloader's own fields.
 */
using System;
using System.IO;
using System.Net;

namespace UpdateAPN
{
	public delegate void FileDownloadCompletedEventHandler(object sender, FileDownloadCompletedEventArgs e);
	public delegate void FileDownloadProgressChangedEventHandler(object sender, FileDownloadProgressChangedEventArgs e);
	public delegate void FileDownloadStatusChangedEventHandler(object sender, FileDownloadStatusChangedEventArgs e);

	public class FileDownloadCompletedEventArgs : EventArgs
	{
	}

	public class FileDownloadProgressChangedEventArgs : EventArgs
	{
	}

	public class FileDownloadStatusChangedEventArgs : EventArgs
	{
	}

	/// <summary>
	/// Downloads DownloadUrl into SaveFile on the calling thread. DownloadCompleted is raised whether
	/// the download worked or not; SaveFile exists afterwards only if it worked.
	/// </summary>
	public class FileDownloader
	{
		public string DownloadUrl;
		public string SaveFile;

		public event FileDownloadCompletedEventHandler DownloadCompleted;
		public event FileDownloadProgressChangedEventHandler DownloadProgressChanged;
		public event FileDownloadStatusChangedEventHandler DownloadStatusChanged;

		/// <summary>
		/// Set DownloadUrl and SaveFile before calling.
		/// </summary>
		public void Download()
		{
			if (DownloadStatusChanged != null)
			{
				DownloadStatusChanged(this, new FileDownloadStatusChangedEventArgs());
			}
			try
			{
				using (WebResponse response = WebRequest.Create(DownloadUrl).GetResponse())
				using (Stream input = response.GetResponseStream())
				using (FileStream output = File.Create(SaveFile))
				{
					// Reads return at most 8192 bytes, so a 20000-byte body raises at least three
					// progress events.
					byte[] buffer = new byte[8192];
					int count;
					while ((count = input.Read(buffer, 0, buffer.Length)) > 0)
					{
						output.Write(buffer, 0, count);
						if (DownloadProgressChanged != null)
						{
							DownloadProgressChanged(this, new FileDownloadProgressChangedEventArgs());
						}
					}
				}
			}
			catch (Exception)
			{
				// The using blocks have closed the file by now, so the partial file can be
				// deleted. An error from the delete is swallowed so that the closing events still
				// fire.
				try
				{
					File.Delete(SaveFile);
				}
				catch
				{
				}
			}
			if (DownloadStatusChanged != null)
			{
				DownloadStatusChanged(this, new FileDownloadStatusChangedEventArgs());
			}
			if (DownloadCompleted != null)
			{
				DownloadCompleted(this, new FileDownloadCompletedEventArgs());
			}
		}
	}
}

/*
 * Describes one file in the conversion list, adding a status, an optional preview bitmap and an
 * error text to the base record; new items start as Wait.
 */
using System;
using System.Drawing;
using CommonLibrary.BaseClasses;
using UltimateRawPhotoConverter.Classes;

namespace UltimateRawPhotoConverter.Classes
{
	public class FileItem:FileRecordBase
	{
        public FileItemStatus Status { get; set; }
        public Bitmap Preview { get; set; }
       
        /// <summary>
        /// The index does not follow the enum values: Completed gives 0, Error 1, Progress 3, and
        /// Wait or any other value 2.
        /// </summary>
        public int ImgIndex
        {
            get
            {
                switch (Status)
                {
                    default:
                        return 2;
                    case FileItemStatus.Progress:
                        return 3;
                    case FileItemStatus.Error:
                        return 1;
                    case FileItemStatus.Completed:
                        return 0;
                }
            }
        }

        public string Error { get; set; }

        public FileItem()
		{
            Status = FileItemStatus.Wait;
            Preview = null;
            Error = "";
		}
	}

    public enum FileItemStatus
    {
        Wait = 0,
        Error = 1,
        Progress = 2,
        Completed = 3
    }
}

/*
 * Holds a serializable folder path setting that each new instance sets to the user's Pictures
 * folder.
 */
using System;

namespace LogonEight.Types
{
    [Serializable]
    public class Option
    {
        public Option()
        {
            this.folderPath = Environment.GetFolderPath(Environment.SpecialFolder.MyPictures);
        }

        public string folderPath { get; set; }
    }
}

/*
 * Checks that a new Option's folderPath starts out as the current user's Pictures folder.
 */
namespace Tests
{
    using System;
    using LogonEight.Types;
    using Xunit;

    public class OptionTests
    {
        [Fact]
        public void NewOptionFolderPathIsThePicturesFolder()
        {
            Assert.Equal(Environment.GetFolderPath(Environment.SpecialFolder.MyPictures), new Option().folderPath);
        }
    }
}

/*
 * Checks the order ImageSource.GetImage follows: a direct Image first, then ImageIndex if it lies
 * within the list, then ImageKey, else null. With two images, index 5 is out of range, so key
 * "second" decides. A missing key gives null and HasImage false. Index 0 then wins over that key,
 * and a direct image wins over both.
 */
using System.Drawing;
using System.Windows.Forms;
using Draterio.Windows.Forms.v1.Common;
using Xunit;

namespace Tests
{
    public class ImageSourceTests
    {
        [Fact]
        public void GetImage_TakesDirectImageThenIndexInRangeThenKeyElseNull()
        {
            ImageList MyImageList = new ImageList();
            MyImageList.Images.Add("first", new Bitmap(16, 16));
            MyImageList.Images.Add("second", new Bitmap(16, 16));
            ImageSource MySource = new ImageSource();
            Assert.Null(MySource.GetImage());

            MySource.ImageList = MyImageList;
            MySource.ImageKey = "second";
            MySource.ImageIndex = 5;
            Assert.True(MySource.HasImage);
            Assert.NotNull(MySource.GetImage());

            MySource.ImageKey = "missing";
            Assert.Null(MySource.GetImage());
            Assert.False(MySource.HasImage);

            MySource.ImageIndex = 0;
            Assert.NotNull(MySource.GetImage());

            Bitmap MyDirect = new Bitmap(8, 8);
            MySource.Image = MyDirect;
            Assert.Same(MyDirect, MySource.GetImage());
        }
    }
}

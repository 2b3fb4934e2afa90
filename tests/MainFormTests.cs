/*
 * Drives the main form through reflection: it invokes click and timer handlers directly and reads
 * private controls and fields. It then checks labels, combo box items, button states, handle
 * arrays and the bitmaps that the capture handlers write. Each test gets a freshly shown form from
 * the constructor and closes it in Dispose. Snapshot collects the written file, reads it and
 * deletes it. The BMP helpers read the size and the pixel bytes at fixed header offsets.
 * Timing-based tests sleep so that frames can arrive before the handler under test runs.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;


namespace CHTest.Tests
{
    // The tests share one driver, the stand-in in stubs/, so they run one after another
    // (xunit.runner.json); closing the window at each test's end closes the card.
    public class MainFormTests : IDisposable
    {
        private MAIN_FORM m_Form;

        public MainFormTests()
        {
            m_Form = new MAIN_FORM();
            m_Form.Show();
        }

        public void Dispose()
        {
            m_Form.Close();
            m_Form.Dispose();
        }

        // The form's controls and handlers are private, as the designer made them.
        private T Get<T>(string name)
        {
            // GetField returns null for an unknown name, so a renamed control fails here with a
            // NullReferenceException rather than an assertion message.
            return (T)typeof(MAIN_FORM).GetField(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).GetValue(m_Form);
        }

        private void Click(string handler)
        {
            // Handlers get a null sender and empty EventArgs, so a handler that reads its sender
            // would fail here. An exception thrown inside the handler surfaces wrapped in a
            // TargetInvocationException.
            typeof(MAIN_FORM).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(m_Form, new object[] { null, EventArgs.Empty });
        }

        private void AssertOnlyOpenHwsEnabled(bool open)
        {
            // With open true, the four display buttons and CloseDvrs must be enabled and
            // OpenDevice disabled; with false, the reverse. Each name is passed as the failure
            // message.
            foreach (String name in new String[] { "SHOW_V1", "SHOW_V2", "SHOW_V3", "SHOW_V4", "CloseDvrs" })
                Assert.True(Get<Button>(name).Enabled == open, name);
            Assert.True(Get<Button>("OpenDevice").Enabled == !open);
        }

        [Fact]
        public void LoadedFormShowsDefaultColoursAndOnlyOpenHws()
        {
            Assert.Equal("136", Get<TextBox>("BR").Text);
            Assert.Equal("146 ", Get<TextBox>("CO").Text);
            Assert.Equal("136 ", Get<TextBox>("SA").Text);
            Assert.Equal("0", Get<TextBox>("HU").Text);
            Assert.Empty(Get<ComboBox>("Video_SIZE").Items);
            AssertOnlyOpenHwsEnabled(false);
        }

        // Clicks a GetImg button and returns the BMP that it wrote, named D:\00<time>.bmp in the
        // working folder here, or null when it wrote none. The file is removed.
        private byte[] Snapshot(string handler)
        {
            Click(handler);
            String[] files = Array.FindAll(Directory.GetFiles("."), f => Path.GetFileName(f).StartsWith("D:\\00"));
            if (files.Length == 0)
                return null;
            byte[] bmp = File.ReadAllBytes(files[0]);
            // Every match is deleted so that the next call starts with none; only the first match
            // found is returned.
            foreach (String f in files)
                File.Delete(f);
            return bmp;
        }

        private static void AssertBmpSize(byte[] bmp, int width, int height)
        {
            Assert.NotNull(bmp);
            // A BMP's 14-byte file header is followed by the info header, whose width and height
            // sit at offsets 18 and 22 as little-endian 32-bit ints.
            Assert.Equal(width, BitConverter.ToInt32(bmp, 18));
            Assert.Equal(height, BitConverter.ToInt32(bmp, 22));
        }

        private static double Brightness(byte[] bmp)
        {
            long sum = 0;
            // Pixel data is taken to begin at byte 54, just after the 14-byte file header and the
            // 40-byte info header. The mean of all remaining bytes, colour channels and any row
            // padding included, serves as brightness; for example, bytes 200 and 100 give 150.
            for (int i = 54; i < bmp.Length; i++)
                sum += bmp[i];
            return (double)sum / (bmp.Length - 54);
        }

        [Fact]
        public void OpenHwsListsResolutionsUnderTheCeilingAndEnablesDisplay()
        {
            Click("OpenDevice_Click");

            ComboBox sizes = Get<ComboBox>("Video_SIZE");
            Assert.Equal(new object[] { "1920X1080(30)", "1280X720(60)", "720X576(25)" }, sizes.Items.Cast<object>().ToArray());
            Assert.Equal("1920X1080(30)", sizes.SelectedItem);
            AssertOnlyOpenHwsEnabled(true);

            // A channel that reports no resolutions shows an empty list.
            m_Form.m_VideoChannel[1].m_Max_ResSize = 0;
            Click("V_CH2_Click");
            Assert.Empty(sizes.Items);
        }

        [Fact]
        public void DisplayCountsFramesOfTheDisplayedChannelOnly()
        {
            Click("OpenDevice_Click");
            Click("SHOW_V2_Click");
            // Just over one second of frames builds up before the tick is invoked by hand, so
            // channel 2's label should show a nonzero count.
            Thread.Sleep(1100);
            Click("sys_timer_Tick");

            Match fps = Regex.Match(Get<Label>("ch2_fps").Text, "^CH2:([0-9]+)FPS$");
            Assert.True(fps.Success, Get<Label>("ch2_fps").Text);
            Assert.True(int.Parse(fps.Groups[1].Value) > 0);
            Assert.Equal("CH1:0FPS", Get<Label>("ch1_fps").Text);
        }

        [Fact]
        public void PickedChannelGetsTheResolutionSet()
        {
            Click("OpenDevice_Click");
            Click("V_CH3_Click");
            ComboBox sizes = Get<ComboBox>("Video_SIZE");
            sizes.SelectedItem = "1280X720(60)";
            Click("VIDEO_SIZE_SET_Click");

            AssertBmpSize(Snapshot("CAP_V3_Click"), 1280, 720);
            // Set with nothing chosen leaves the channel's stream and resolution as they are.
            sizes.SelectedIndex = -1;
            Click("VIDEO_SIZE_SET_Click");
            AssertBmpSize(Snapshot("CAP_V3_Click"), 1280, 720);
            // Switching away and back checks that the combo box shows each channel's own stored
            // resolution.
            Click("V_CH1_Click");
            Assert.Equal("1920X1080(30)", sizes.SelectedItem);
            Click("V_CH3_Click");
            Assert.Equal("1280X720(60)", sizes.SelectedItem);
        }

        [Fact]
        public void GetImgWritesTheDisplayedChannelOnlyOnceOpened()
        {
            Assert.Null(Snapshot("CAP_V1_Click"));

            Click("OpenDevice_Click");
            Click("SHOW_V1_Click");
            Thread.Sleep(100);
            AssertBmpSize(Snapshot("CAP_V1_Click"), 1920, 1080);
        }

        [Fact]
        public void ColorSetActsOnTheCurrentChannelOnly()
        {
            Click("OpenDevice_Click");
            Click("SHOW_V1_Click");
            Click("SHOW_V2_Click");
            Click("V_CH2_Click");
            Get<TextBox>("BR").Text = "255";
            Click("CH_SET_COLOR_Click");
            Thread.Sleep(200);

            // Only channel 2's brightness was raised to 255, so its mean byte value must exceed
            // that of channel 1.
            Assert.True(Brightness(Snapshot("CAP_V2_Click")) > Brightness(Snapshot("CAP_V1_Click")));
        }

        [Fact]
        public void DisplayOpensTheChannelsAudioWhereTheCardHasIt()
        {
            Click("OpenDevice_Click");
            Click("SHOW_V1_Click");
            Click("SHOW_V3_Click");

            // The value -1 marks a channel with no open audio. Channel 1 gets a handle, channel 3
            // does not, and closing resets channel 1 to -1.
            Assert.NotEqual(-1, m_Form.m_hAudioDSP[0]);
            Assert.Equal(-1, m_Form.m_hAudioDSP[2]);
            Click("CloseDvrs_Click");
            Assert.Equal(-1, m_Form.m_hAudioDSP[0]);
        }

        [Fact]
        public void CloseHwsStopsEveryStream()
        {
            Click("OpenDevice_Click");
            Click("SHOW_V1_Click");
            Click("SHOW_V3_Click");
            Thread.Sleep(200);
            Click("CloseDvrs_Click");

            Assert.All(m_Form.m_hVideoDSP, h => Assert.Equal(-1, h));
            // Ticking twice with a pause in between checks that no frames are counted after the
            // close.
            Click("sys_timer_Tick");
            Thread.Sleep(300);
            Click("sys_timer_Tick");
            Assert.Equal("CH1:0FPS", Get<Label>("ch1_fps").Text);
            AssertOnlyOpenHwsEnabled(false);
        }
    }
}

/*
 * Drives a multi-channel video capture device through the static DvrshMethod calls and shows its
 * channels in a Windows Forms window. Opening the device runs InitVideoSys and GetVideoDeviceInfo,
 * which fill the per-channel resolution tables and names. It then creates the callback delegates,
 * starts a one-second timer and records the window handle and rectangle of the four preview
 * labels. The display buttons stay disabled until then; each one opens video and then audio for
 * one channel. The frame callback counts frames per channel, and the timer reads and zeroes those
 * counts. All per-channel arrays are indexed by channel number, m_InitDone gates capture, and
 * m_curr_ch picks the channel for resolution and color changes.
 */
using System;
using System.Threading;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Imaging;


namespace CHTest
{
    /// <summary>
    /// CHTest 的摘要说明。
    /// </summary>

    public class MAIN_FORM : System.Windows.Forms.Form
    {

        // Declare callback instance
        private DvrshMethod.RAWSTREAM_DIRECT_CALLBACK imageCallback;
        /// <summary>
        /// The delegates are held in fields rather than locals, so they live as long as the form
        /// while the driver may still call them after registration.
        /// </summary>
        private DvrshMethod.VIDEOSTATUS_CALLBACK m_VideoStatusCallback;
        private DvrshMethod.RAWAUDIO_DIRECT_CALLBACK m_AudioCallback;

        /// <summary>
        /// MAX_VIDEO_CHANNEL (64) sizes every per-channel array and each channel's resolution
        /// table; MAX_AUDIO_BUFSIZE (16384) is the buffer size handed to AudioChannelOpen.
        /// </summary>
        public int MAX_VIDEO_CHANNEL;
        public int MAX_AUDIO_BUFSIZE ;

        /// <summary>
        /// Channel picked by clicking a preview label; the resolution list, the resolution Set
        /// button and both color buttons act on this channel.
        /// </summary>
        public int m_curr_ch;
        public Bitmap ch1_bitmap ;
        public System.IntPtr ch1_rgbdata;
        public Bitmap ch2_bitmap;
        public System.IntPtr ch2_rgbdata;

        /// <summary>
        /// Frames received per channel since the last timer tick; CallbackFun adds to it from
        /// driver threads and sys_timer_Tick swaps it back to 0.
        /// </summary>
        public int[] video_curr_fps;


        /// <summary>
        /// One resolution entry as the driver reports it: width, height and frame rate.
        /// </summary>
        public struct VideoRes
        {
            public int width;
            public int height;
            public int fps;
        }
        /// <summary>
        /// Per-channel settings: the driver's resolution table, the chosen entry in it, the device
        /// indices to open and the names read from the driver.
        /// </summary>
        public struct VideoChannel
        {
            public VideoRes[] m_VideoRes;
            public int m_VideoIndex;
            public int m_AudioIndex;
            public int m_VideoResIndex;
            public String  m_VideoName;
            public String  m_AudioName;
            /// <summary>
            /// Entries 0 to m_Max_ResSize - 1 of m_VideoRes are filled; the array has 64 slots, so
            /// the driver count has to stay at or below 64.
            /// </summary>
            public int m_Max_ResSize;
            public int m_Slider_BR;
            public int m_Slider_CO;
            public int m_Slider_SA;
            public int m_Slider_HU;
            public int m_Slider_SH;

        } ;

        /// <summary>
        /// Set from the driver by InitVideoSys and GetVideoDeviceInfo and reset to 0 by
        /// ExitVideoSys; OpenVideo and UpdateForm compare indices against it.
        /// </summary>
        public int m_Max_Video_Channels;
        public int m_Max_Audio_Channels;

        /// <summary>
        /// 1 after InitVideoSys, 0 after ExitVideoSys; the capture buttons do nothing while it is
        /// 0, and InitVideoSys shuts down first when it is already 1.
        /// </summary>
        public int m_InitDone;

        /// <summary>
        /// Driver handles per channel, with -1 meaning not open; CloseVideo and CloseAudio only
        /// stop a channel whose handle is not -1.
        /// </summary>
        public int[] m_hVideoDSP;
        public int[] m_hAudioDSP;
        /// <summary>
        /// Chooses the byte count in UpdateBitmap: 0 copies 3 bytes per pixel, any other value
        /// copies 1.
        /// </summary>
        public int m_SupportGray;


        /// <summary>
        /// Only slots 0 to 3 are filled, in OpenDevice_Click, from the four preview labels;
        /// OpenVideo hands the slot for its channel to StartVideoPreview.
        /// </summary>
        public IntPtr[] m_WndHandle;
        public RECT[] m_VideoRect;
        public int[] m_VideoUpdateBusy;


        public VideoChannel[] m_VideoChannel;

        /// <summary>
        /// Every slot gets the same context, the one current when the constructor runs.
        /// </summary>
        public SynchronizationContext[] m_syncContext;




        /// <summary>
        /// Sizes all per-channel arrays and marks every handle closed with -1. No hardware call is
        /// made here.
        /// </summary>
        public MAIN_FORM() 
        {
            //
            // Windows 窗体设计器支持所必需的
            //
            InitializeComponent();

            MAX_VIDEO_CHANNEL = 64;
            MAX_AUDIO_BUFSIZE = 1024 * 16;

            m_InitDone = 0;
            m_SupportGray = 0;
            m_hVideoDSP = new int[MAX_VIDEO_CHANNEL];
            m_hAudioDSP = new int[MAX_VIDEO_CHANNEL];
            video_curr_fps = new int[MAX_VIDEO_CHANNEL];

            m_VideoChannel = new VideoChannel[MAX_VIDEO_CHANNEL];
            m_WndHandle = new IntPtr[MAX_VIDEO_CHANNEL];
            m_VideoRect = new RECT[MAX_VIDEO_CHANNEL];

            m_Max_Video_Channels = 0;
            m_Max_Audio_Channels = 0;

            
            m_syncContext = new SynchronizationContext[MAX_VIDEO_CHANNEL];

            m_curr_ch = 0;

            for (int i = 0; i < MAX_VIDEO_CHANNEL; i++)
            {
                m_hVideoDSP[i] = -1;
                m_hAudioDSP[i] = -1;
                // Each channel gets its own 64-entry resolution table, so a later driver count can
                // be stored without resizing.
                m_VideoChannel[i].m_VideoRes = new VideoRes[MAX_VIDEO_CHANNEL];
                // The device indices start equal to the channel number, so channel 2 opens video
                // device 2 and audio device 2.
                m_VideoChannel[i].m_AudioIndex = i;
                m_VideoChannel[i].m_VideoIndex = i;
                m_VideoChannel[i].m_Max_ResSize = 0;
                m_VideoChannel[i].m_VideoResIndex = 0;

                video_curr_fps[i] = 0;

                m_syncContext[i] = System.Threading.SynchronizationContext.Current;

                
            }
        }

        /// <summary>
        /// Order matters here: the hardware is initialized and the channel tables are filled before
        /// the buttons are enabled. The delegates and preview handles are set before any display
        /// button can run OpenVideo, since all of this runs on the UI thread.
        /// </summary>
        private void OpenDevice_Click(object sender, System.EventArgs e)
        {
            
           
            InitVideoSys();
            GetVideoDeviceInfo();
            SHOW_V1.Enabled = true;
            SHOW_V2.Enabled = true;

            SHOW_V3.Enabled = true;
            SHOW_V4.Enabled = true;

            OpenDevice.Enabled = false;
            CloseDvrs.Enabled = true;
            // Any exception from creating the delegates, starting the timer or reading the control
            // handles is caught and ignored, and UpdateForm still runs.
            try
            {
                 imageCallback = new DvrshMethod.RAWSTREAM_DIRECT_CALLBACK(CallbackFun);
                 m_VideoStatusCallback = new DvrshMethod.VIDEOSTATUS_CALLBACK(VideoStatusCallbackFun);
                 m_AudioCallback = new DvrshMethod.RAWAUDIO_DIRECT_CALLBACK(AudioCallbackFun);
                
                 ch2_bitmap = null; ch1_bitmap = null;

                 // A 1000 ms interval makes each counter read by sys_timer_Tick a
                 // frames-per-second figure.
                 sys_timer.Enabled = true;
                 sys_timer.Interval = 1000;
                 sys_timer.Start();

                m_curr_ch = 0;
                this.m_WndHandle[0] = V_CH1.Handle;
                this.m_WndHandle[1] = V_CH2.Handle;
                this.m_WndHandle[2] = V_CH3.Handle;
                this.m_WndHandle[3] = V_CH4.Handle;

                // The rectangles use each label's position in the form. With the designer layout
                // before scaling, V_CH2 at (528, -3) and 524 by 380 gives left 528, right 1052,
                // top -3 and bottom 377.
                this.m_VideoRect[0].left   = V_CH1.Left;
                this.m_VideoRect[0].right  = V_CH1.Right; 
                this.m_VideoRect[0].top    = V_CH1.Top; 
                this.m_VideoRect[0].bottom = V_CH1.Bottom; 
 
                this.m_VideoRect[1].left = V_CH2.Left;
                this.m_VideoRect[1].right = V_CH2.Right;
                this.m_VideoRect[1].top = V_CH2.Top;
                this.m_VideoRect[1].bottom = V_CH2.Bottom;

                this.m_VideoRect[2].left = V_CH3.Left;
                this.m_VideoRect[2].right = V_CH3.Right;
                this.m_VideoRect[2].top = V_CH3.Top;
                this.m_VideoRect[2].bottom = V_CH3.Bottom;

                this.m_VideoRect[3].left = V_CH4.Left;
                this.m_VideoRect[3].right = V_CH4.Right;
                this.m_VideoRect[3].top = V_CH4.Top;
                this.m_VideoRect[3].bottom = V_CH4.Bottom;
                 
            }
            catch (System.Exception) { }

            // m_curr_ch was just reset to 0, so the list shows channel 0's resolutions.
            UpdateForm();

        }
        /// <summary>
        /// Reads the same counts and resolution tables as InitVideoSys, and also reads the channel
        /// names, so it relies on InitVideoSys having run first.
        /// </summary>
        public void GetVideoDeviceInfo()
        {
            byte[] str;
            int i,j;
  
            DvrshMethod.GetCurrSystemDevice();                      //如果系统有一个以上的HD板卡，则需要先设置设备号

            m_Max_Video_Channels = DvrshMethod.GetVideoTotalChannels();

            // OpenAudio rejects any audio index at or above this count.
            m_Max_Audio_Channels = DvrshMethod.GetAudioTotalChannels();
           
           
            /*获取Video 通道信息,例如名称、分辨率、帧率*/
            for (i = 0; i < m_Max_Video_Channels; i++)
            {
                this.m_VideoChannel[i].m_Max_ResSize = DvrshMethod.GetVideoMaxResIndex(i);

                // The driver writes the name into a fresh zeroed 256-byte buffer through a
                // reference to its first element. It is decoded with the system default code page,
                // and the trailing zero bytes are trimmed, so a 5-byte name followed by 251 zeros
                // becomes a 5-character string.
                str = new byte[256];
                DvrshMethod.GetVideoNameByIndex(i, ref str[0]);
                this.m_VideoChannel[i].m_VideoName = System.Text.Encoding.Default.GetString(str);
                this.m_VideoChannel[i].m_VideoName = this.m_VideoChannel[i].m_VideoName.TrimEnd('\0');

                // A count of 0 or less reads no entries, and the table keeps whatever it held
                // before.
                if (m_VideoChannel[i].m_Max_ResSize > 0)
                    for (j = 0; j < m_VideoChannel[i].m_Max_ResSize; j++)
                    {
                        this.m_VideoChannel[i].m_VideoRes[j].width = DvrshMethod.GetVideoMaxResWidthByIndex(i, j);
                        this.m_VideoChannel[i].m_VideoRes[j].height = DvrshMethod.GetVideoMaxResHeightByIndex(i, j);
                        this.m_VideoChannel[i].m_VideoRes[j].fps =  DvrshMethod.GetVideoMaxResFpsByIndex(i, j) ;
                    }
            } 

            /*获取Audio 通道信息,例如名称*/
            for (i = 0; i < m_Max_Audio_Channels; i++)
            { 
                str = new byte[256];
                DvrshMethod.GetAudioNameByIndex(i, ref str[0]);
                // Audio names are stored by audio channel number in the same VideoChannel array as
                // the video data.
                this.m_VideoChannel[i].m_AudioName = System.Text.Encoding.Default.GetString(str);
                this.m_VideoChannel[i].m_AudioName = this.m_VideoChannel[i].m_AudioName.TrimEnd('\0');
            }

        }

        //视频回调函数   
        public void VideoStatusCallbackFun(int channelNumber, int bStatus, System.IntPtr context)
        {
              
        }

        /// <summary>
        /// Registered for each channel by OpenAudio; the body leaves the audio data untouched.
        /// </summary>
        public void AudioCallbackFun(int channelNumber, System.IntPtr DataBuf, int FrameType, int size, System.IntPtr context)
        {
            
        }

        /// <summary>
        /// Registered for each channel by OpenVideo through imageCallback; DataBuf, width and
        /// height are not read, only the channel number.
        /// </summary>
        public  void CallbackFun(int  channelNumber, System.IntPtr DataBuf, int FrameType, int width, Int32 height, System.IntPtr context )
        {
            // Runs once per delivered frame, and only counts. channelNumber indexes directly into
            // the 64-entry counter array. It runs on the driver's threads, so the count is atomic.
            Interlocked.Increment(ref video_curr_fps[channelNumber]);
          }

        /// <summary>
        /// Its object parameter fits the SendOrPostCallback shape, so it can be posted through one
        /// of m_syncContext; it casts the argument to Bitmap and shows it in bit_ch1.
        /// </summary>
        private void SetVideoImg(Object img)
        {
            //更新UI  
            bit_ch1.Image = (Bitmap)img;   
        }

        /// <summary>
        /// Copies a raw frame straight to Scan0 in one block, without a row-by-row pass. The
        /// bitmap's rows must be exactly width * 3 bytes (or width bytes for gray) with no padding,
        /// and it must be at least that large. A 1920 by 1080 color frame copies 6,220,800 bytes,
        /// and a gray one copies 2,073,600.
        /// </summary>
        public void UpdateBitmap(int Channels, Bitmap bitmap, IntPtr rgbImageData, int originalWidth, int originalHeight) 
        { 
            // 直接写入Bitmap图像 
            BitmapData bitmapData = bitmap.LockBits( new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height), ImageLockMode.ReadWrite, bitmap.PixelFormat); 
            IntPtr dst_ptr = bitmapData.Scan0; 

            if(this.m_SupportGray == 0)
                DvrshMethod.CopyMemory(dst_ptr, rgbImageData,(UInt32) (originalWidth * originalHeight * 3));
            else  
                DvrshMethod.CopyMemory(dst_ptr, rgbImageData,(UInt32) (originalWidth * originalHeight));

            // The bits stay locked until this call, and the bitmap cannot be drawn while they are
            // locked.
            bitmap.UnlockBits(bitmapData);
        } 

        /// <summary>
        /// Resets the handle to -1 after stopping, so a second call, or a call on a channel never
        /// opened, does nothing.
        /// </summary>
        private void CloseAudio(int Channels)
        {
            if (m_hAudioDSP[Channels] != -1)
            {
                DvrshMethod.StopAudioCapture(m_hAudioDSP[Channels]);
                m_hAudioDSP[Channels] = -1;
            }
        }
        /// <summary>
        /// Returns 0 without touching the device when the channel's audio index falls outside 0 to
        /// m_Max_Audio_Channels - 1. With 2 audio channels, channel 3 returns 0. Otherwise it
        /// closes any earlier stream, opens, registers the callback, starts playback and returns 1.
        /// </summary>
        private int OpenAudio(int Channels)
        {
            int audioIndex;


            audioIndex = m_VideoChannel[Channels].m_AudioIndex;

            if (audioIndex < 0 || audioIndex >= m_Max_Audio_Channels)
                return 0;

            CloseAudio(Channels);

            m_hAudioDSP[Channels] = DvrshMethod.AudioChannelOpen(Channels, audioIndex, MAX_AUDIO_BUFSIZE);
            // The callback and audio output are bound by channel number, with the form's window
            // handle passed as context.
            DvrshMethod.RegisterAudioDirectCallback(Channels, this.m_AudioCallback, this.Handle);
            DvrshMethod.AudioOutOpen(Channels, this.Handle);//实时监视的音频设备调用，筛选的时候不要调用
            DvrshMethod.AudioOutPlay(Channels);//实时监视的音频设备调用，筛选的时候不要调用

            return 1;
        }
        private void CloseVideo(int Channels)
        {
            if (m_hVideoDSP[Channels] != -1)
            {
                DvrshMethod.StopVideoCapture(m_hVideoDSP[Channels]);
                m_hVideoDSP[Channels] = -1;
            }
        }
        /// <summary>
        /// Returns without opening when the video index is out of range, which is every case before
        /// the device is opened or after it is closed. It opens at the width, height and rate of
        /// the chosen table entry. For a channel that reported no resolutions, entry 0 still holds
        /// the zeros it was given at construction.
        /// </summary>
        private void OpenVideo(int Channels)
        {
            int videoIndex,videoResSel;

            videoIndex = m_VideoChannel[Channels].m_VideoIndex;
            videoResSel = m_VideoChannel[Channels].m_VideoResIndex;

            if (videoIndex < 0 || videoIndex >= m_Max_Video_Channels)
                return;

            // Closing first means a reopen, for example after a resolution change, replaces the
            // old handle instead of leaving it running.
            CloseVideo(Channels);
 
            m_hVideoDSP[Channels] = DvrshMethod.VideoChannelOpen(Channels, videoIndex, m_VideoChannel[Channels].m_VideoRes[videoResSel].width, m_VideoChannel[Channels].m_VideoRes[videoResSel].height, m_VideoChannel[Channels].m_VideoRes[videoResSel].fps);

            // The callbacks and preview are set up only when the driver returned a real handle.
            if (m_hVideoDSP[Channels] != -1)
            { 
                DvrshMethod.RegisterRAWDirectCallback(Channels, imageCallback, this.Handle);
                /*信号状态通知回调*/
                DvrshMethod.RegisterVideoStatusCallback(Channels, this.m_VideoStatusCallback, this.Handle);  
                /*视频渲染*/
                DvrshMethod.StartVideoPreview(this.m_hVideoDSP[Channels], this.m_WndHandle[Channels], ref m_VideoRect[Channels]);
            }

        }

        /// <summary>
        /// The display handlers for channels 0 to 3 share this pattern: video first, then audio,
        /// then a list refresh. The refresh reflects m_curr_ch, not necessarily the channel just
        /// opened.
        /// </summary>
        private void SHOW_V1_Click(object sender, System.EventArgs e)
        {
            OpenVideo(0);
            OpenAudio(0);
            UpdateForm();
        }
        private void SHOW_V2_Click(object sender, System.EventArgs e)
        {
            OpenVideo(1);
            OpenAudio(1);
            UpdateForm();

        }

        private void SHOW_V3_Click(object sender, System.EventArgs e)
        {
            OpenVideo(2);
            OpenAudio(2);
            UpdateForm();
        }

        private void SHOW_V4_Click(object sender, System.EventArgs e)
        {
            OpenVideo(3);
            OpenAudio(3);
            UpdateForm();
        }
        /// <summary>
        /// If the device is already initialized it is shut down first, so pressing Open twice
        /// restarts it cleanly instead of initializing on top of open channels. The size limit of
        /// 1920 by 1200 is set before InitHwDSPs.
        /// </summary>
        public void InitVideoSys()
        {
            /*显示初始化*/
            if (m_InitDone == 1)
            {
                ExitVideoSys();
            }

            DvrshMethod.SetMax_VideoSize(1920,1200);

            DvrshMethod.InitHwDSPs();                //Video Init
                 
           
            m_Max_Video_Channels =  DvrshMethod.GetVideoTotalChannels();

            // Fills the same resolution tables that GetVideoDeviceInfo fills again right after it
            // in OpenDevice_Click.
            for (int i=0;i<m_Max_Video_Channels;i++) //获取所有视频通道支持的数据格式
            { 
                this.m_VideoChannel[i].m_Max_ResSize =  DvrshMethod.GetVideoMaxResIndex(i); 

                if (m_VideoChannel[i].m_Max_ResSize > 0)
                    for (int j = 0; j < m_VideoChannel[i].m_Max_ResSize; j++)
                    {
                        this.m_VideoChannel[i].m_VideoRes[j].width =  DvrshMethod.GetVideoMaxResWidthByIndex(i, j);
                        this.m_VideoChannel[i].m_VideoRes[j].height =  DvrshMethod.GetVideoMaxResHeightByIndex(i, j);
                        this.m_VideoChannel[i].m_VideoRes[j].fps =  DvrshMethod.GetVideoMaxResFpsByIndex(i, j);
                    }
            }
            m_InitDone = 1;
         
        }


        /// <summary>
        /// Does nothing when nothing was initialized, so the FormClosed call after Close HWS is
        /// harmless. It walks all 64 slots, and the -1 check in CloseVideo and CloseAudio skips
        /// those never opened.
        /// </summary>
        public void ExitVideoSys()
        {      
            if (m_InitDone == 0)
                return;

            for (int i = 0; i < MAX_VIDEO_CHANNEL; i++)
            {
                this.CloseVideo(i);
                this.CloseAudio(i);
            }

            DvrshMethod.DeInitHwDSPs();
            m_InitDone = 0;  
            // No channel is open now, so OpenVideo does nothing until the device is opened again.
            m_Max_Video_Channels = 0;
        }

        /// <summary>
        /// Returns the buttons to their state at startup: only Open is enabled.
        /// </summary>
        private void CloseDvrs_Click(object sender, System.EventArgs e)
        {
            ExitVideoSys();

           
            OpenDevice.Enabled = true;
            SHOW_V1.Enabled = false;
            SHOW_V2.Enabled = false; 
            SHOW_V3.Enabled = false;
            SHOW_V4.Enabled = false;
            CloseDvrs.Enabled = false;
        }

        /// <summary>
        /// The timestamp format yields 14 digits, so the file is D:\00 followed by those digits and
        /// .bmp. Two clicks within the same second produce the same path. The name is built before
        /// the check, but nothing is saved while the device is closed.
        /// </summary>
        private void CAP_V1_Click(object sender, System.EventArgs e)
        {
            String tStr;
            tStr = "D:\\00" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".bmp";
             
            

            if (m_InitDone == 0)
                return;
            
             DvrshMethod.SaveCaptureImage(0, tStr);
           
        }

        /// <summary>
        /// Same as CAP_V1_Click, for channel 1.
        /// </summary>
        private void CAP_V2_Click(object sender, System.EventArgs e)
        {
            String tStr;
            tStr = "D:\\00" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".bmp";

            if (m_InitDone == 0)
                return;

            DvrshMethod.SaveCaptureImage(1, tStr);
        }

        /// <summary>
        /// Same as CAP_V1_Click, for channel 2.
        /// </summary>
        private void CAP_V3_Click(object sender, System.EventArgs e)
        {
            String tStr;
            tStr = "D:\\00" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".bmp";

            if (m_InitDone == 0)
                return;

            DvrshMethod.SaveCaptureImage(2, tStr);
        }

        /// <summary>
        /// Same as CAP_V1_Click, for channel 3.
        /// </summary>
        private void CAP_V4_Click(object sender, System.EventArgs e)
        {
            String tStr;
            tStr = "D:\\00" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".bmp";

            if (m_InitDone == 0)
                return;

            DvrshMethod.SaveCaptureImage(3, tStr);
        }

        /// <summary>
        /// Stops every channel and releases the hardware when the window closes.
        /// </summary>
        private void MAIN_FORM_FormClosed(object sender, FormClosedEventArgs e)
        {
            ExitVideoSys();
        }

        private void VSTART_V1_Click(object sender, EventArgs e)
        {
             
        }

        private void VSTOP_V1_Click(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// These two handlers only swap which of the pair is enabled; no device call is made. Both
        /// buttons start disabled in the designer.
        /// </summary>
        private void VSTART_V2_Click(object sender, EventArgs e)
        {
            this.VSTART_V2.Enabled = false;
            this.VSTOP_V2.Enabled = true;
        }

        private void VSTOP_V2_Click(object sender, EventArgs e)
        {
            this.VSTART_V2.Enabled = true;
            this.VSTOP_V2.Enabled = false; 
        }

        private void VIDEO_SIZE_SET_Click(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen in the list. It is no resolution index, so
            // the channel is left as it is.
            if (this.Video_SIZE.SelectedIndex < 0)
                return;
            // The list items are in table order, so choosing the third item stores index 2. The
            // index is stored before the reopen because OpenVideo reads it.
            m_VideoChannel[m_curr_ch].m_VideoResIndex = this.Video_SIZE.SelectedIndex;
            this.CloseVideo(m_curr_ch);
            this.OpenVideo(m_curr_ch);

            UpdateForm();
        }

        /// <summary>
        /// The text is read into a local and not passed on; the button starts disabled in the
        /// designer.
        /// </summary>
        private void CH_NAME_SET_Click(object sender, EventArgs e)
        {
            String chNameStr;

            chNameStr = CH_NAME.Text;
        }

        /// <summary>
        /// Asks the driver to open its own color settings for the selected channel.
        /// </summary>
        private void CH_SET_Click(object sender, EventArgs e)
        {
            DvrshMethod.OpenVideoColorSetting(m_curr_ch);
        }

        /// <summary>
        /// Rebuilds the resolution list for m_curr_ch. An entry of 1920, 1080 and 60 shows as
        /// "1920X1080(60)".
        /// </summary>
        private void UpdateForm()
        {
            Video_SIZE.Items.Clear();
            Video_SIZE.Text = "";
            // Before the device is opened the channel count is 0. The list is left empty here,
            // which also covers the call from MAIN_FORM_Load.
            if (m_curr_ch >= m_Max_Video_Channels)
                return;

            for (int i = 0; i < m_VideoChannel[m_curr_ch].m_Max_ResSize; i++)
            {
                String fmt = m_VideoChannel[m_curr_ch].m_VideoRes[i].width.ToString()
                     + "X" + m_VideoChannel[m_curr_ch].m_VideoRes[i].height.ToString()
                     + "(" + m_VideoChannel[m_curr_ch].m_VideoRes[i].fps.ToString() + ")";
                Video_SIZE.Items.Add(fmt);
            }
            // The stored index is selected only when it is smaller than the item count just added,
            // so a channel with no resolutions leaves the list empty.
            if (m_VideoChannel[m_curr_ch].m_VideoResIndex < Video_SIZE.Items.Count)
                Video_SIZE.SelectedIndex = m_VideoChannel[m_curr_ch].m_VideoResIndex;
        }

        private void MAIN_FORM_Load(object sender, EventArgs e)
        {
            // Starting values for the color boxes. The trailing spaces in CO and SA still parse,
            // because Convert.ToInt32 accepts surrounding white space.
            BR.Text = "136";
            CO.Text = "146 ";
            SA.Text = "136 ";
            HU.Text = "0";
            UpdateForm();
        }

        private void sys_timer_Tick(object sender, EventArgs e)
        {

            // Each counter is read and zeroed in one step, so 30 callbacks in the last second shows
            // "CH1:30FPS". Only the first four channels are displayed.
            ch1_fps.Text = "CH1:" + Interlocked.Exchange(ref video_curr_fps[0], 0).ToString() + "FPS";
            ch2_fps.Text = "CH2:" + Interlocked.Exchange(ref video_curr_fps[1], 0).ToString() + "FPS";

            ch3_fps.Text = "CH3:" + Interlocked.Exchange(ref video_curr_fps[2], 0).ToString() + "FPS";
            ch4_fps.Text = "CH4:" + Interlocked.Exchange(ref video_curr_fps[3], 0).ToString() + "FPS";
        }

        private void UTC_UP_Click(object sender, EventArgs e)
        {

        }

        private void UTC_LEFT_Click(object sender, EventArgs e)
        {

        }

        private void UTC_SET_Click(object sender, EventArgs e)
        {

        }

        private void UTC_RIGHT_Click(object sender, EventArgs e)
        {

        }

        private void UTC_DOWN_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// All four boxes are parsed before anything is sent. Empty or non-numeric text throws
        /// FormatException, and nothing reaches the driver.
        /// </summary>
        private void CH_SET_COLOR_Click(object sender, EventArgs e)
        {
            int BR_Value = Convert.ToInt32(BR.Text);
            int CO_Value = Convert.ToInt32(CO.Text);
            int SA_Value = Convert.ToInt32(SA.Text);
            int HU_Value = Convert.ToInt32(HU.Text);

            DvrshMethod.SetVideoPara(m_curr_ch, BR_Value, CO_Value, SA_Value, HU_Value);

        }

        /// <summary>
        /// Clicking a preview label only selects its channel and refreshes the resolution list; it
        /// does not open video.
        /// </summary>
        private void V_CH1_Click(object sender, System.EventArgs e)
        {
            m_curr_ch = 0;
            UpdateForm();
        }
        private void V_CH2_Click(object sender, System.EventArgs e)
        {
            m_curr_ch = 1;
            UpdateForm();
        }

        private void V_CH3_Click(object sender, System.EventArgs e)
        {
            m_curr_ch = 2;
            UpdateForm();
        }

        private void V_CH4_Click(object sender, System.EventArgs e)
        {
            m_curr_ch = 3;
            UpdateForm();
        }

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are released here. Hardware shutdown happens in
            // MAIN_FORM_FormClosed through ExitVideoSys.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码
        /// <summary>
        /// 设计器支持所需的方法 - 不要使用代码编辑器修改
        /// 此方法的内容。
        /// </summary>
        /// 

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.OpenDevice = new System.Windows.Forms.Button();
            this.V_CH1 = new System.Windows.Forms.Label();
            this.V_CH2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.Video_SIZE = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.CH_NAME = new System.Windows.Forms.TextBox();
            this.VIDEO_SIZE_SET = new System.Windows.Forms.Button();
            this.CH_NAME_SET = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.BR = new System.Windows.Forms.TextBox();
            this.CH_SET = new System.Windows.Forms.Button();
            this.label5 = new System.Windows.Forms.Label();
            this.CO = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.SA = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.HU = new System.Windows.Forms.TextBox();
            this.SHOW_V1 = new System.Windows.Forms.Button();
            this.SHOW_V2 = new System.Windows.Forms.Button();
            this.CAP_V1 = new System.Windows.Forms.Button();
            this.CAP_V2 = new System.Windows.Forms.Button();
            this.VSTART_V1 = new System.Windows.Forms.Button();
            this.VSTART_V2 = new System.Windows.Forms.Button();
            this.VSTOP_V1 = new System.Windows.Forms.Button();
            this.VSTOP_V2 = new System.Windows.Forms.Button();
            this.CloseDvrs = new System.Windows.Forms.Button();
            this.bit_ch1 = new System.Windows.Forms.PictureBox();
            this.ch1_fps = new System.Windows.Forms.Label();
            this.sys_timer = new System.Windows.Forms.Timer(this.components);
            this.bit_ch2 = new System.Windows.Forms.PictureBox();
            this.ch2_fps = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.status_ch1 = new System.Windows.Forms.Label();
            this.status_ch2 = new System.Windows.Forms.Label();
            this.UTC_UP = new System.Windows.Forms.Button();
            this.UTC_LEFT = new System.Windows.Forms.Button();
            this.UTC_DOWN = new System.Windows.Forms.Button();
            this.UTC_RIGHT = new System.Windows.Forms.Button();
            this.UTC_SET = new System.Windows.Forms.Button();
            this.label10 = new System.Windows.Forms.Label();
            this.CH_SET_COLOR = new System.Windows.Forms.Button();
            this.bit_ch3 = new System.Windows.Forms.PictureBox();
            this.bit_ch4 = new System.Windows.Forms.PictureBox();
            this.V_CH3 = new System.Windows.Forms.Label();
            this.V_CH4 = new System.Windows.Forms.Label();
            this.SHOW_V3 = new System.Windows.Forms.Button();
            this.SHOW_V4 = new System.Windows.Forms.Button();
            this.CAP_V3 = new System.Windows.Forms.Button();
            this.CAP_V4 = new System.Windows.Forms.Button();
            this.ch4_fps = new System.Windows.Forms.Label();
            this.ch3_fps = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.bit_ch1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bit_ch2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bit_ch3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bit_ch4)).BeginInit();
            this.SuspendLayout();
            // 
            // OpenDevice
            // 
            this.OpenDevice.Location = new System.Drawing.Point(1420, 13);
            this.OpenDevice.Margin = new System.Windows.Forms.Padding(6);
            this.OpenDevice.Name = "OpenDevice";
            this.OpenDevice.Size = new System.Drawing.Size(190, 46);
            this.OpenDevice.TabIndex = 0;
            this.OpenDevice.Text = "Open HWS";
            this.OpenDevice.UseVisualStyleBackColor = true;
            this.OpenDevice.Click += new System.EventHandler(this.OpenDevice_Click);
            // 
            // V_CH1
            // 
            this.V_CH1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V_CH1.Location = new System.Drawing.Point(2, -3);
            this.V_CH1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.V_CH1.Name = "V_CH1";
            this.V_CH1.Size = new System.Drawing.Size(524, 380);
            this.V_CH1.TabIndex = 1;
            this.V_CH1.Text = "CH1";
            this.V_CH1.Click += new System.EventHandler(this.V_CH1_Click);
            // 
            // V_CH2
            // 
            this.V_CH2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V_CH2.Location = new System.Drawing.Point(528, -3);
            this.V_CH2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.V_CH2.Name = "V_CH2";
            this.V_CH2.Size = new System.Drawing.Size(524, 380);
            this.V_CH2.TabIndex = 2;
            this.V_CH2.Text = "CH2";
            this.V_CH2.Click += new System.EventHandler(this.V_CH2_Click);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(1068, 24);
            this.label1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(202, 24);
            this.label1.TabIndex = 3;
            this.label1.Text = "Reslution Change";
            // 
            // Video_SIZE
            // 
            this.Video_SIZE.FormattingEnabled = true;
            this.Video_SIZE.Location = new System.Drawing.Point(1066, 54);
            this.Video_SIZE.Margin = new System.Windows.Forms.Padding(6);
            this.Video_SIZE.Name = "Video_SIZE";
            this.Video_SIZE.Size = new System.Drawing.Size(200, 32);
            this.Video_SIZE.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Enabled = false;
            this.label2.Location = new System.Drawing.Point(1068, 120);
            this.label2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(130, 24);
            this.label2.TabIndex = 3;
            this.label2.Text = "通道名修改";
            // 
            // CH_NAME
            // 
            this.CH_NAME.Location = new System.Drawing.Point(1072, 152);
            this.CH_NAME.Margin = new System.Windows.Forms.Padding(6);
            this.CH_NAME.Name = "CH_NAME";
            this.CH_NAME.Size = new System.Drawing.Size(194, 35);
            this.CH_NAME.TabIndex = 5;
            // 
            // VIDEO_SIZE_SET
            // 
            this.VIDEO_SIZE_SET.Location = new System.Drawing.Point(1282, 54);
            this.VIDEO_SIZE_SET.Margin = new System.Windows.Forms.Padding(6);
            this.VIDEO_SIZE_SET.Name = "VIDEO_SIZE_SET";
            this.VIDEO_SIZE_SET.Size = new System.Drawing.Size(90, 46);
            this.VIDEO_SIZE_SET.TabIndex = 0;
            this.VIDEO_SIZE_SET.Text = "Set";
            this.VIDEO_SIZE_SET.UseVisualStyleBackColor = true;
            this.VIDEO_SIZE_SET.Click += new System.EventHandler(this.VIDEO_SIZE_SET_Click);
            // 
            // CH_NAME_SET
            // 
            this.CH_NAME_SET.Enabled = false;
            this.CH_NAME_SET.Location = new System.Drawing.Point(1282, 147);
            this.CH_NAME_SET.Margin = new System.Windows.Forms.Padding(6);
            this.CH_NAME_SET.Name = "CH_NAME_SET";
            this.CH_NAME_SET.Size = new System.Drawing.Size(90, 46);
            this.CH_NAME_SET.TabIndex = 0;
            this.CH_NAME_SET.Text = "设置";
            this.CH_NAME_SET.UseVisualStyleBackColor = true;
            this.CH_NAME_SET.Click += new System.EventHandler(this.CH_NAME_SET_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(1068, 193);
            this.label3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(166, 24);
            this.label3.TabIndex = 3;
            this.label3.Text = "Color Setting";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(1068, 269);
            this.label4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(34, 24);
            this.label4.TabIndex = 3;
            this.label4.Text = "BR";
            // 
            // BR
            // 
            this.BR.Location = new System.Drawing.Point(1156, 262);
            this.BR.Margin = new System.Windows.Forms.Padding(6);
            this.BR.Name = "BR";
            this.BR.Size = new System.Drawing.Size(128, 35);
            this.BR.TabIndex = 5;
            // 
            // CH_SET
            // 
            this.CH_SET.Location = new System.Drawing.Point(1072, 217);
            this.CH_SET.Margin = new System.Windows.Forms.Padding(6);
            this.CH_SET.Name = "CH_SET";
            this.CH_SET.Size = new System.Drawing.Size(198, 46);
            this.CH_SET.TabIndex = 0;
            this.CH_SET.Text = "Sys Color Set";
            this.CH_SET.UseVisualStyleBackColor = true;
            this.CH_SET.Click += new System.EventHandler(this.CH_SET_Click);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(1068, 322);
            this.label5.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(34, 24);
            this.label5.TabIndex = 3;
            this.label5.Text = "CO";
            // 
            // CO
            // 
            this.CO.Location = new System.Drawing.Point(1156, 317);
            this.CO.Margin = new System.Windows.Forms.Padding(6);
            this.CO.Name = "CO";
            this.CO.Size = new System.Drawing.Size(128, 35);
            this.CO.TabIndex = 5;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(1068, 376);
            this.label6.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(34, 24);
            this.label6.TabIndex = 3;
            this.label6.Text = "SA";
            // 
            // SA
            // 
            this.SA.Location = new System.Drawing.Point(1156, 370);
            this.SA.Margin = new System.Windows.Forms.Padding(6);
            this.SA.Name = "SA";
            this.SA.Size = new System.Drawing.Size(128, 35);
            this.SA.TabIndex = 5;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(1068, 430);
            this.label7.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(34, 24);
            this.label7.TabIndex = 3;
            this.label7.Text = "HU";
            // 
            // HU
            // 
            this.HU.Location = new System.Drawing.Point(1156, 424);
            this.HU.Margin = new System.Windows.Forms.Padding(6);
            this.HU.Name = "HU";
            this.HU.Size = new System.Drawing.Size(128, 35);
            this.HU.TabIndex = 5;
            // 
            // SHOW_V1
            // 
            this.SHOW_V1.Enabled = false;
            this.SHOW_V1.Location = new System.Drawing.Point(1418, 82);
            this.SHOW_V1.Margin = new System.Windows.Forms.Padding(6);
            this.SHOW_V1.Name = "SHOW_V1";
            this.SHOW_V1.Size = new System.Drawing.Size(192, 46);
            this.SHOW_V1.TabIndex = 0;
            this.SHOW_V1.Text = "DISPLAY CH1";
            this.SHOW_V1.UseVisualStyleBackColor = true;
            this.SHOW_V1.Click += new System.EventHandler(this.SHOW_V1_Click);
            // 
            // SHOW_V2
            // 
            this.SHOW_V2.Enabled = false;
            this.SHOW_V2.Location = new System.Drawing.Point(1418, 148);
            this.SHOW_V2.Margin = new System.Windows.Forms.Padding(6);
            this.SHOW_V2.Name = "SHOW_V2";
            this.SHOW_V2.Size = new System.Drawing.Size(192, 46);
            this.SHOW_V2.TabIndex = 0;
            this.SHOW_V2.Text = "DISPLAY CH2";
            this.SHOW_V2.UseVisualStyleBackColor = true;
            this.SHOW_V2.Click += new System.EventHandler(this.SHOW_V2_Click);
            // 
            // CAP_V1
            // 
            this.CAP_V1.Location = new System.Drawing.Point(1072, 642);
            this.CAP_V1.Margin = new System.Windows.Forms.Padding(6);
            this.CAP_V1.Name = "CAP_V1";
            this.CAP_V1.Size = new System.Drawing.Size(150, 46);
            this.CAP_V1.TabIndex = 0;
            this.CAP_V1.Text = "GetImg CH1";
            this.CAP_V1.UseVisualStyleBackColor = true;
            this.CAP_V1.Click += new System.EventHandler(this.CAP_V1_Click);
            // 
            // CAP_V2
            // 
            this.CAP_V2.Location = new System.Drawing.Point(1234, 642);
            this.CAP_V2.Margin = new System.Windows.Forms.Padding(6);
            this.CAP_V2.Name = "CAP_V2";
            this.CAP_V2.Size = new System.Drawing.Size(150, 46);
            this.CAP_V2.TabIndex = 0;
            this.CAP_V2.Text = "GetImg CH2";
            this.CAP_V2.UseVisualStyleBackColor = true;
            this.CAP_V2.Click += new System.EventHandler(this.CAP_V2_Click);
            // 
            // VSTART_V1
            // 
            this.VSTART_V1.Enabled = false;
            this.VSTART_V1.Location = new System.Drawing.Point(1066, 526);
            this.VSTART_V1.Margin = new System.Windows.Forms.Padding(6);
            this.VSTART_V1.Name = "VSTART_V1";
            this.VSTART_V1.Size = new System.Drawing.Size(204, 46);
            this.VSTART_V1.TabIndex = 0;
            this.VSTART_V1.Text = "录像-打开通道1";
            this.VSTART_V1.UseVisualStyleBackColor = true;
            this.VSTART_V1.Click += new System.EventHandler(this.VSTART_V1_Click);
            // 
            // VSTART_V2
            // 
            this.VSTART_V2.Enabled = false;
            this.VSTART_V2.Location = new System.Drawing.Point(1066, 584);
            this.VSTART_V2.Margin = new System.Windows.Forms.Padding(6);
            this.VSTART_V2.Name = "VSTART_V2";
            this.VSTART_V2.Size = new System.Drawing.Size(204, 46);
            this.VSTART_V2.TabIndex = 0;
            this.VSTART_V2.Text = "录像-打开通道2";
            this.VSTART_V2.UseVisualStyleBackColor = true;
            this.VSTART_V2.Click += new System.EventHandler(this.VSTART_V2_Click);
            // 
            // VSTOP_V1
            // 
            this.VSTOP_V1.Enabled = false;
            this.VSTOP_V1.Location = new System.Drawing.Point(1304, 526);
            this.VSTOP_V1.Margin = new System.Windows.Forms.Padding(6);
            this.VSTOP_V1.Name = "VSTOP_V1";
            this.VSTOP_V1.Size = new System.Drawing.Size(204, 46);
            this.VSTOP_V1.TabIndex = 0;
            this.VSTOP_V1.Text = "录像-关闭通道1";
            this.VSTOP_V1.UseVisualStyleBackColor = true;
            this.VSTOP_V1.Click += new System.EventHandler(this.VSTOP_V1_Click);
            // 
            // VSTOP_V2
            // 
            this.VSTOP_V2.Enabled = false;
            this.VSTOP_V2.Location = new System.Drawing.Point(1304, 584);
            this.VSTOP_V2.Margin = new System.Windows.Forms.Padding(6);
            this.VSTOP_V2.Name = "VSTOP_V2";
            this.VSTOP_V2.Size = new System.Drawing.Size(204, 46);
            this.VSTOP_V2.TabIndex = 0;
            this.VSTOP_V2.Text = "录像-关闭通道2";
            this.VSTOP_V2.UseVisualStyleBackColor = true;
            this.VSTOP_V2.Click += new System.EventHandler(this.VSTOP_V2_Click);
            // 
            // CloseDvrs
            // 
            this.CloseDvrs.Enabled = false;
            this.CloseDvrs.Location = new System.Drawing.Point(1420, 334);
            this.CloseDvrs.Margin = new System.Windows.Forms.Padding(6);
            this.CloseDvrs.Name = "CloseDvrs";
            this.CloseDvrs.Size = new System.Drawing.Size(190, 46);
            this.CloseDvrs.TabIndex = 0;
            this.CloseDvrs.Text = "Close HWS";
            this.CloseDvrs.UseVisualStyleBackColor = true;
            this.CloseDvrs.Click += new System.EventHandler(this.CloseDvrs_Click);
            // 
            // bit_ch1
            // 
            this.bit_ch1.Location = new System.Drawing.Point(2, 962);
            this.bit_ch1.Margin = new System.Windows.Forms.Padding(6);
            this.bit_ch1.Name = "bit_ch1";
            this.bit_ch1.Size = new System.Drawing.Size(353, 418);
            this.bit_ch1.TabIndex = 6;
            this.bit_ch1.TabStop = false;
            // 
            // ch1_fps
            // 
            this.ch1_fps.AutoSize = true;
            this.ch1_fps.Location = new System.Drawing.Point(1403, 653);
            this.ch1_fps.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ch1_fps.Name = "ch1_fps";
            this.ch1_fps.Size = new System.Drawing.Size(70, 24);
            this.ch1_fps.TabIndex = 7;
            this.ch1_fps.Text = "60fps";
            // 
            // sys_timer
            // 
            this.sys_timer.Tick += new System.EventHandler(this.sys_timer_Tick);
            // 
            // bit_ch2
            // 
            this.bit_ch2.Location = new System.Drawing.Point(379, 962);
            this.bit_ch2.Margin = new System.Windows.Forms.Padding(6);
            this.bit_ch2.Name = "bit_ch2";
            this.bit_ch2.Size = new System.Drawing.Size(353, 427);
            this.bit_ch2.TabIndex = 6;
            this.bit_ch2.TabStop = false;
            // 
            // ch2_fps
            // 
            this.ch2_fps.AutoSize = true;
            this.ch2_fps.Location = new System.Drawing.Point(1524, 653);
            this.ch2_fps.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ch2_fps.Name = "ch2_fps";
            this.ch2_fps.Size = new System.Drawing.Size(70, 24);
            this.ch2_fps.TabIndex = 7;
            this.ch2_fps.Text = "60fps";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(1332, 430);
            this.label8.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(46, 24);
            this.label8.TabIndex = 7;
            this.label8.Text = "CH1";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(1140, 787);
            this.label9.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(46, 24);
            this.label9.TabIndex = 7;
            this.label9.Text = "UTC";
            // 
            // status_ch1
            // 
            this.status_ch1.AutoSize = true;
            this.status_ch1.Location = new System.Drawing.Point(1394, 430);
            this.status_ch1.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.status_ch1.Name = "status_ch1";
            this.status_ch1.Size = new System.Drawing.Size(106, 24);
            this.status_ch1.TabIndex = 7;
            this.status_ch1.Text = "No Video";
            // 
            // status_ch2
            // 
            this.status_ch2.AutoSize = true;
            this.status_ch2.Location = new System.Drawing.Point(1400, 472);
            this.status_ch2.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.status_ch2.Name = "status_ch2";
            this.status_ch2.Size = new System.Drawing.Size(106, 24);
            this.status_ch2.TabIndex = 7;
            this.status_ch2.Text = "No Video";
            // 
            // UTC_UP
            // 
            this.UTC_UP.Location = new System.Drawing.Point(1246, 765);
            this.UTC_UP.Margin = new System.Windows.Forms.Padding(6);
            this.UTC_UP.Name = "UTC_UP";
            this.UTC_UP.Size = new System.Drawing.Size(126, 46);
            this.UTC_UP.TabIndex = 0;
            this.UTC_UP.Text = "UP";
            this.UTC_UP.UseVisualStyleBackColor = true;
            this.UTC_UP.Click += new System.EventHandler(this.UTC_UP_Click);
            // 
            // UTC_LEFT
            // 
            this.UTC_LEFT.Location = new System.Drawing.Point(1108, 826);
            this.UTC_LEFT.Margin = new System.Windows.Forms.Padding(6);
            this.UTC_LEFT.Name = "UTC_LEFT";
            this.UTC_LEFT.Size = new System.Drawing.Size(126, 46);
            this.UTC_LEFT.TabIndex = 0;
            this.UTC_LEFT.Text = "LEFT";
            this.UTC_LEFT.UseVisualStyleBackColor = true;
            this.UTC_LEFT.Click += new System.EventHandler(this.UTC_LEFT_Click);
            // 
            // UTC_DOWN
            // 
            this.UTC_DOWN.Location = new System.Drawing.Point(1252, 899);
            this.UTC_DOWN.Margin = new System.Windows.Forms.Padding(6);
            this.UTC_DOWN.Name = "UTC_DOWN";
            this.UTC_DOWN.Size = new System.Drawing.Size(126, 46);
            this.UTC_DOWN.TabIndex = 0;
            this.UTC_DOWN.Text = "DOWN";
            this.UTC_DOWN.UseVisualStyleBackColor = true;
            this.UTC_DOWN.Click += new System.EventHandler(this.UTC_DOWN_Click);
            // 
            // UTC_RIGHT
            // 
            this.UTC_RIGHT.Location = new System.Drawing.Point(1398, 826);
            this.UTC_RIGHT.Margin = new System.Windows.Forms.Padding(6);
            this.UTC_RIGHT.Name = "UTC_RIGHT";
            this.UTC_RIGHT.Size = new System.Drawing.Size(126, 46);
            this.UTC_RIGHT.TabIndex = 0;
            this.UTC_RIGHT.Text = "RIGHT";
            this.UTC_RIGHT.UseVisualStyleBackColor = true;
            this.UTC_RIGHT.Click += new System.EventHandler(this.UTC_RIGHT_Click);
            // 
            // UTC_SET
            // 
            this.UTC_SET.Location = new System.Drawing.Point(1252, 826);
            this.UTC_SET.Margin = new System.Windows.Forms.Padding(6);
            this.UTC_SET.Name = "UTC_SET";
            this.UTC_SET.Size = new System.Drawing.Size(126, 46);
            this.UTC_SET.TabIndex = 0;
            this.UTC_SET.Text = "SET";
            this.UTC_SET.UseVisualStyleBackColor = true;
            this.UTC_SET.Click += new System.EventHandler(this.UTC_SET_Click);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(1332, 472);
            this.label10.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(46, 24);
            this.label10.TabIndex = 7;
            this.label10.Text = "CH2";
            // 
            // CH_SET_COLOR
            // 
            this.CH_SET_COLOR.Location = new System.Drawing.Point(1090, 461);
            this.CH_SET_COLOR.Margin = new System.Windows.Forms.Padding(6);
            this.CH_SET_COLOR.Name = "CH_SET_COLOR";
            this.CH_SET_COLOR.Size = new System.Drawing.Size(144, 46);
            this.CH_SET_COLOR.TabIndex = 0;
            this.CH_SET_COLOR.Text = "Color Set";
            this.CH_SET_COLOR.UseVisualStyleBackColor = true;
            this.CH_SET_COLOR.Click += new System.EventHandler(this.CH_SET_COLOR_Click);
            // 
            // bit_ch3
            // 
            this.bit_ch3.Location = new System.Drawing.Point(735, 962);
            this.bit_ch3.Margin = new System.Windows.Forms.Padding(6);
            this.bit_ch3.Name = "bit_ch3";
            this.bit_ch3.Size = new System.Drawing.Size(353, 427);
            this.bit_ch3.TabIndex = 6;
            this.bit_ch3.TabStop = false;
            // 
            // bit_ch4
            // 
            this.bit_ch4.Location = new System.Drawing.Point(1120, 962);
            this.bit_ch4.Margin = new System.Windows.Forms.Padding(6);
            this.bit_ch4.Name = "bit_ch4";
            this.bit_ch4.Size = new System.Drawing.Size(353, 427);
            this.bit_ch4.TabIndex = 6;
            this.bit_ch4.TabStop = false;
            // 
            // V_CH3
            // 
            this.V_CH3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V_CH3.Location = new System.Drawing.Point(2, 380);
            this.V_CH3.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.V_CH3.Name = "V_CH3";
            this.V_CH3.Size = new System.Drawing.Size(524, 380);
            this.V_CH3.TabIndex = 1;
            this.V_CH3.Text = "CH3";
            this.V_CH3.Click += new System.EventHandler(this.V_CH3_Click);
            // 
            // V_CH4
            // 
            this.V_CH4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.V_CH4.Location = new System.Drawing.Point(528, 380);
            this.V_CH4.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.V_CH4.Name = "V_CH4";
            this.V_CH4.Size = new System.Drawing.Size(524, 380);
            this.V_CH4.TabIndex = 2;
            this.V_CH4.Text = "CH4";
            this.V_CH4.Click += new System.EventHandler(this.V_CH4_Click);
            // 
            // SHOW_V3
            // 
            this.SHOW_V3.Enabled = false;
            this.SHOW_V3.Location = new System.Drawing.Point(1420, 206);
            this.SHOW_V3.Margin = new System.Windows.Forms.Padding(6);
            this.SHOW_V3.Name = "SHOW_V3";
            this.SHOW_V3.Size = new System.Drawing.Size(192, 46);
            this.SHOW_V3.TabIndex = 0;
            this.SHOW_V3.Text = "DISPLAY CH3";
            this.SHOW_V3.UseVisualStyleBackColor = true;
            this.SHOW_V3.Click += new System.EventHandler(this.SHOW_V3_Click);
            // 
            // SHOW_V4
            // 
            this.SHOW_V4.Enabled = false;
            this.SHOW_V4.Location = new System.Drawing.Point(1418, 264);
            this.SHOW_V4.Margin = new System.Windows.Forms.Padding(6);
            this.SHOW_V4.Name = "SHOW_V4";
            this.SHOW_V4.Size = new System.Drawing.Size(192, 46);
            this.SHOW_V4.TabIndex = 0;
            this.SHOW_V4.Text = "DISPLAY CH4";
            this.SHOW_V4.UseVisualStyleBackColor = true;
            this.SHOW_V4.Click += new System.EventHandler(this.SHOW_V4_Click);
            // 
            // CAP_V3
            // 
            this.CAP_V3.Location = new System.Drawing.Point(1072, 700);
            this.CAP_V3.Margin = new System.Windows.Forms.Padding(6);
            this.CAP_V3.Name = "CAP_V3";
            this.CAP_V3.Size = new System.Drawing.Size(150, 46);
            this.CAP_V3.TabIndex = 0;
            this.CAP_V3.Text = "GetImg CH3";
            this.CAP_V3.UseVisualStyleBackColor = true;
            this.CAP_V3.Click += new System.EventHandler(this.CAP_V3_Click);
            // 
            // CAP_V4
            // 
            this.CAP_V4.Location = new System.Drawing.Point(1234, 700);
            this.CAP_V4.Margin = new System.Windows.Forms.Padding(6);
            this.CAP_V4.Name = "CAP_V4";
            this.CAP_V4.Size = new System.Drawing.Size(150, 46);
            this.CAP_V4.TabIndex = 0;
            this.CAP_V4.Text = "GetImg CH4";
            this.CAP_V4.UseVisualStyleBackColor = true;
            this.CAP_V4.Click += new System.EventHandler(this.CAP_V4_Click);
            // 
            // ch4_fps
            // 
            this.ch4_fps.AutoSize = true;
            this.ch4_fps.Location = new System.Drawing.Point(1524, 722);
            this.ch4_fps.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ch4_fps.Name = "ch4_fps";
            this.ch4_fps.Size = new System.Drawing.Size(70, 24);
            this.ch4_fps.TabIndex = 7;
            this.ch4_fps.Text = "60fps";
            // 
            // ch3_fps
            // 
            this.ch3_fps.AutoSize = true;
            this.ch3_fps.Location = new System.Drawing.Point(1403, 722);
            this.ch3_fps.Margin = new System.Windows.Forms.Padding(6, 0, 6, 0);
            this.ch3_fps.Name = "ch3_fps";
            this.ch3_fps.Size = new System.Drawing.Size(70, 24);
            this.ch3_fps.TabIndex = 7;
            this.ch3_fps.Text = "60fps";
            // 
            // MAIN_FORM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(12F, 24F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1679, 1378);
            this.Controls.Add(this.ch2_fps);
            this.Controls.Add(this.status_ch2);
            this.Controls.Add(this.status_ch1);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.ch3_fps);
            this.Controls.Add(this.ch4_fps);
            this.Controls.Add(this.ch1_fps);
            this.Controls.Add(this.bit_ch4);
            this.Controls.Add(this.bit_ch3);
            this.Controls.Add(this.bit_ch2);
            this.Controls.Add(this.bit_ch1);
            this.Controls.Add(this.HU);
            this.Controls.Add(this.SA);
            this.Controls.Add(this.CO);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.BR);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.CH_NAME);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.Video_SIZE);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.V_CH4);
            this.Controls.Add(this.V_CH2);
            this.Controls.Add(this.V_CH3);
            this.Controls.Add(this.V_CH1);
            this.Controls.Add(this.CH_SET_COLOR);
            this.Controls.Add(this.CH_SET);
            this.Controls.Add(this.CH_NAME_SET);
            this.Controls.Add(this.VIDEO_SIZE_SET);
            this.Controls.Add(this.CloseDvrs);
            this.Controls.Add(this.UTC_SET);
            this.Controls.Add(this.UTC_RIGHT);
            this.Controls.Add(this.UTC_DOWN);
            this.Controls.Add(this.UTC_LEFT);
            this.Controls.Add(this.UTC_UP);
            this.Controls.Add(this.VSTOP_V2);
            this.Controls.Add(this.VSTOP_V1);
            this.Controls.Add(this.VSTART_V2);
            this.Controls.Add(this.VSTART_V1);
            this.Controls.Add(this.CAP_V4);
            this.Controls.Add(this.CAP_V2);
            this.Controls.Add(this.CAP_V3);
            this.Controls.Add(this.CAP_V1);
            this.Controls.Add(this.SHOW_V4);
            this.Controls.Add(this.SHOW_V3);
            this.Controls.Add(this.SHOW_V2);
            this.Controls.Add(this.SHOW_V1);
            this.Controls.Add(this.OpenDevice);
            this.Margin = new System.Windows.Forms.Padding(6);
            this.Name = "MAIN_FORM";
            this.Text = "DVRS C# SDK Demo";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.MAIN_FORM_FormClosed);
            this.Load += new System.EventHandler(this.MAIN_FORM_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bit_ch1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bit_ch2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bit_ch3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bit_ch4)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

  
        /// <summary>
        /// Owns sys_timer, so Dispose releases the timer along with the container.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Button OpenDevice;
        /// <summary>
        /// Preview surfaces: their window handles and positions are given to the driver in
        /// OpenDevice_Click, and clicking one selects its channel.
        /// </summary>
        private System.Windows.Forms.Label V_CH1;
        private System.Windows.Forms.Label V_CH2;
        private System.Windows.Forms.Label label1;
        /// <summary>
        /// Filled by UpdateForm in table order, so SelectedIndex is the resolution index for
        /// m_curr_ch.
        /// </summary>
        private System.Windows.Forms.ComboBox Video_SIZE;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox CH_NAME;
        private System.Windows.Forms.Button VIDEO_SIZE_SET;
        private System.Windows.Forms.Button CH_NAME_SET;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox BR;
        private System.Windows.Forms.Button CH_SET;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox CO;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox SA;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox HU;
        private System.Windows.Forms.Button SHOW_V1;
        private System.Windows.Forms.Button SHOW_V2;
        private System.Windows.Forms.Button CAP_V1;
        private System.Windows.Forms.Button CAP_V2;
        private System.Windows.Forms.Button VSTART_V1;
        private System.Windows.Forms.Button VSTART_V2;
        private System.Windows.Forms.Button VSTOP_V1;
        private System.Windows.Forms.Button VSTOP_V2;
        private System.Windows.Forms.Button CloseDvrs;
        /// <summary>
        /// Created through components and started only by OpenDevice_Click; each tick shows the
        /// frame counts of channels 0 to 3.
        /// </summary>
        private System.Windows.Forms.Timer sys_timer;
        private System.Windows.Forms.Button UTC_UP;
        private System.Windows.Forms.Button UTC_LEFT;
        private System.Windows.Forms.Button UTC_DOWN;
        private System.Windows.Forms.Button UTC_RIGHT;
        private System.Windows.Forms.Button UTC_SET;
        private System.Windows.Forms.Button CH_SET_COLOR;
        private System.Windows.Forms.Label V_CH3;
        private System.Windows.Forms.Label V_CH4;
        private System.Windows.Forms.Button SHOW_V3;
        private System.Windows.Forms.Button SHOW_V4;
        private System.Windows.Forms.Button CAP_V3;
        private System.Windows.Forms.Button CAP_V4;
        public System.Windows.Forms.PictureBox bit_ch2;
        public System.Windows.Forms.Label ch3_fps;
        public System.Windows.Forms.Label ch4_fps;
        public System.Windows.Forms.Label status_ch1;
        public System.Windows.Forms.Label status_ch2;
        public System.Windows.Forms.Label ch2_fps;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Label label10;
        /// <summary>
        /// Target of SetVideoImg.
        /// </summary>
        public System.Windows.Forms.PictureBox bit_ch1;
        public System.Windows.Forms.PictureBox bit_ch3;
        public System.Windows.Forms.PictureBox bit_ch4;
        /// <summary>
        /// Overwritten each second by sys_timer_Tick; the designer text "60fps" shows only until
        /// the first tick.
        /// </summary>
        public System.Windows.Forms.Label ch1_fps;  
    }
}

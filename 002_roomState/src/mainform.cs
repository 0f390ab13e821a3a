/*
 * A hidden, borderless form that polls the room state once per minute through its designer timer.
 * At construction it loads login fields from obs-studio/data.ini under the roaming application
 * data folder into LoginUserInfo, then starts the timer. Each tick either starts a worker thread
 * running the controller or, once the controller has cleared timerRunning, closes the form, which
 * ends Application.Run. A custom window message also closes it.
 */
using System;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using SharpConfig;

using roomState.liveRoomGetRoomCondition;
using roomState.utils;
using roomState.model;

namespace roomState
{
    public partial class mainForm : Form
    {
        #region api win32 constances

        /// <summary>
        /// A window message with this number closes the form; see DefWndProc.
        /// </summary>
        public const int WM_MSG_EXIT = 0x0500 + 4;

        #endregion
        /// <summary>
        /// Shared with controller threads: every read and write of timerRunning shown happens
        /// inside lock(locker).
        /// </summary>
        public static object locker = new object();
        public static Boolean timerRunning = true;
        public mainForm()
        {
            InitializeComponent();

            // Together with the hidden taskbar button and the Hide in OnShown, this keeps the form
            // invisible.
            this.WindowState = FormWindowState.Minimized;
            this.ShowInTaskbar = false;

            customInit();

            this.mainTimer.Start();
        }

        private void customInit() 
        {
            path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/obs-studio";

            // An exception thrown here is not caught by readFromConfig's try, so it escapes the
            // constructor.
            config = Configuration.LoadFromFile(path + "/data.ini", Encoding.UTF8);

            readFromConfig();
        }

        private void readFromConfig() 
        {
            try
            {
                // A missing key or bad value stops the reads at that point and is swallowed.
                // Fields not yet read keep their defaults; for example, user_id stays 0, which
                // makes the first tick close the form.
                LoginUserInfo.isLogin = config["root"]["isLogin"].GetValue<Boolean>();
                LoginUserInfo.session_key = config["root"]["session_key"].GetValue<String>();
                LoginUserInfo.user_id = config["root"]["user_id"].GetValue<long>();
                LoginUserInfo.live_room_id = config["root"]["live_room_id"].GetValue<long>();
                LoginUserInfo.user_secret_key = config["root"]["user_secret_key"].GetValue<String>();
            }
            catch 
            {
            
            }
        }

        public String path = "";

        private void mainTimer_Tick(object sender, EventArgs e)
        {   

            // Checked on every tick, the first one 60000 ms after start.
            if (LoginUserInfo.user_id == 0 || LoginUserInfo.live_room_id == 0)
            {
                //本地调试 data.ini文件里数据是虚假的 则自己关闭
                Close();
                return;
            }

            lock (locker) 
            {
                if (timerRunning) { 
                    LiveRoomGetRoomConditionController controller = new LiveRoomGetRoomConditionController();
                    // The HTTP call runs off the UI thread. A new thread starts on every tick
                    // while timerRunning stays true.
                    Thread thread = new Thread(new ThreadStart(controller.Execute));
                    thread.Start();
                }
                else 
                {
                    // timerRunning goes false only in the controller, so the form closes on the
                    // next tick after the room is reported closed, up to a minute later.
                    Close();
                }
            }
        }
        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            this.Hide();
        }

        protected override void DefWndProc(ref Message m)
        {
            switch (m.Msg)
            {
                // Closing the form ends the message loop started in Main.
                case WM_MSG_EXIT:
                    Close();
                    break;
                default:
                    base.DefWndProc(ref m);
                    break;
            }
        }
    }
}

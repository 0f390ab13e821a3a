/*
 * Runs one account or live-room action per process, chosen by the first argument, and reports the
 * result through the exit code. Each action first loads the shared session state from data.ini in
 * appPath into the static LoginUserInfo fields, calls one API wrapper, and then writes changed
 * fields back through saveToConfig. State therefore carries between separate runs only through
 * that file. Many failures end the process at once with Environment.Exit, so the process can exit
 * with -1, 2 or -100 without returning through Main.
 */
using barrage.api;
using barrage.model;
using System;
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;

namespace VellaRia {
    class Program {

        /// <summary>
        /// Set at the start of Main before any other method runs; data.ini and head.jpg are both
        /// built from this folder path.
        /// </summary>
        public static string appPath = "";

        static int Main(string[] args) {
            appPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "/obs-studio";

            int exitCode = -1;

            // Argument layout: "1 name password" logs in, "2 name path [sourceState]" creates a
            // room, "3" stops it, and "4" logs out. A wrong argument count or an unknown action
            // leaves exitCode at -1. For example, {"2","title","c.jpg"} calls
            // CreateLiveRoom("title","c.jpg",0).
            if (args != null && args.Length > 0) {
                switch (args[0]) {
                    case "1": {
                            if (args.Length == 3) {
                                exitCode = Login(args[1], args[2]);
                            }
                            break;
                        }
                    case "2": {
                            if (args.Length == 3) {
                                exitCode = CreateLiveRoom(args[1], args[2], 0);
                            } else if (args.Length == 4) {
                                // The optional fourth argument goes through int.Parse, so a
                                // non-numeric value throws a FormatException instead of returning
                                // an exit code.
                                exitCode = CreateLiveRoom(args[1], args[2], int.Parse(args[3]));
                            }
                            break;
                        }
                    case "3": {
                            exitCode = StopLiveRoom();
                            break;
                        }
                    case "4": {
                            readFromConfig();
                            exitCode = Logout();
                            break;
                        }
                }
            } else {
                // With no arguments at all, a message box is shown and the process returns -1
                // without touching the config file.
                System.Windows.Forms.MessageBox.Show("无参数");
                return -1;
            }

            return exitCode;
        }

        /// <summary>
        /// Returns 0 on success, 1 when the server answers OK but with an error_code, and -1 for
        /// any other HTTP status. readFromConfig must run first because it creates data.ini, which
        /// saveToConfig loads before writing.
        /// </summary>
        private static int Login(string name, string password) {
            readFromConfig();
            var response = LoginAPI.Excute(name, password);

            if (response.StatusCode == HttpStatusCode.OK) {
                if (response.Data.error_code == null) {
                    LoginUserInfo.isLogin = true;
                    LoginUserInfo.user_id = response.Data.uid;
                    LoginUserInfo.user_name = response.Data.user_name;
                    LoginUserInfo.session_key = response.Data.session_key;
                    LoginUserInfo.head_url = response.Data.head_url;
                    LoginUserInfo.ticket = response.Data.ticket;
                    LoginUserInfo.user_secret_key = response.Data.secret_key;

                    // Refreshes the cached head.jpg, which CreateLiveRoom later uses as the
                    // fallback cover image.
                    resolveHeadLogo(LoginUserInfo.head_url);

                    saveToConfig();
                } else {
                    return 1;
                }
            } else
                return -1;
            return 0;
        }

        /// <summary>
        /// Uploads the cover image, reads its size from the local file, and then creates the room.
        /// It returns 0 only when every step succeeds. The listed server error codes exit with 2,
        /// and every other failure exits with -1.
        /// </summary>
        private static int CreateLiveRoom(string name, string path, int sourceState) {
            readFromConfig();
            try {
                // A missing file falls back to the cached head.jpg saved by Login. The catch
                // routes any exception from the check to the same fallback.
                if (!File.Exists(path)) {
                    path = appPath + "/head.jpg";
                }
            } catch {
                path = appPath + "/head.jpg";
            }

            var uploadImageResponse = UploadLiveRoomLogoAPI.Excute(path);
            if (uploadImageResponse.StatusCode == HttpStatusCode.OK) {
                LoginUserInfo.live_room_logo_url = uploadImageResponse.Data.img_url;
            } else {
                Environment.Exit(-1);
            }

            // Width and height come from the local file, not from the uploaded copy, and are read
            // only after the upload has succeeded.
            Image img = Image.FromFile(path);

            LoginUserInfo.live_room_logo_width = img.Width;
            LoginUserInfo.live_room_logo_height = img.Height;

            var response = CreateLiveRoomAPI.Excute(name, sourceState);
            if (response.StatusCode == HttpStatusCode.OK) {
                if (response.Data.error_code == null) {
                    LoginUserInfo.live_room_id = response.Data.live_room_id;
                    // Each percent sign in the push URL is escaped, so "a%20b" is stored as
                    // "a%2520b".
                    LoginUserInfo.jinshan_push_url = response.Data.jinshan_push_url.Replace("%", "%25");
                    LoginUserInfo.lineLiveAuthUrl = response.Data.lineLiveAuthUrl;
                    LoginUserInfo.play_url = response.Data.play_url;
                    saveToConfig();
                } else {
                    if (response.Data.error_code == 35002 ||
                        response.Data.error_code == 35005 ||
                        response.Data.error_code == 35006 ||
                        response.Data.error_code == 35007 ||
                        response.Data.error_code == 35008) {
                        Environment.Exit(2);
                    } else {
                        Environment.Exit(-1);
                    }
                }
            } else {
                Environment.Exit(-1);
            }
            return 0;
        }

        /// <summary>
        /// Only the HTTP status is checked here, not error_code. On OK, the room fields are cleared
        /// and saved. On any other status, the process exits with -1 and the config is left
        /// unchanged.
        /// </summary>
        private static int StopLiveRoom() {
            readFromConfig();
            var response = StopLiveRoomAPI.Excute();
            if (response.StatusCode == HttpStatusCode.OK) {
                LoginUserInfo.live_room_id = 0;
                LoginUserInfo.jinshan_push_url = "";
                LoginUserInfo.lineLiveAuthUrl = "";
                LoginUserInfo.play_url = "";
                saveToConfig();
            } else {
                Environment.Exit(-1);
            }
            return 0;
        }

        /// <summary>
        /// LogoutAPI's response is not inspected, so the local session fields are always cleared
        /// and saved, and the method returns 0.
        /// </summary>
        private static int Logout() {
            readFromConfig();
            LogoutAPI.Excute();
            LoginUserInfo.isLogin = false;
            LoginUserInfo.session_key = "";
            LoginUserInfo.user_id = 0;
            LoginUserInfo.live_room_id = 0;
            LoginUserInfo.user_secret_key = "";
            LoginUserInfo.jinshan_push_url = "";

            LoginUserInfo.user_name = "";
            LoginUserInfo.head_url = "";

            saveToConfig();

            return 0;
        }


        /// <summary>
        /// Creates a default file when none exists, then copies the eight keys into LoginUserInfo.
        /// A missing or unparsable key ends the process with -100. The push_url key maps to
        /// jinshan_push_url.
        /// </summary>
        private static void readFromConfig() {
            string file_path = appPath + "/data.ini";
            initConfigFile(file_path);

            SharpConfig.Configuration cfg = SharpConfig.Configuration.LoadFromFile(appPath + "/data.ini", System.Text.Encoding.UTF8);
            try {
                LoginUserInfo.isLogin = cfg["root"]["isLogin"].GetValue<bool>();
                LoginUserInfo.session_key = cfg["root"]["session_key"].GetValue<string>();
                LoginUserInfo.user_id = cfg["root"]["user_id"].GetValue<long>();
                LoginUserInfo.user_name = cfg["root"]["user_name"].GetValue<string>();
                LoginUserInfo.head_url = cfg["root"]["head_url"].GetValue<string>();

                LoginUserInfo.live_room_id = cfg["root"]["live_room_id"].GetValue<long>();
                LoginUserInfo.user_secret_key = cfg["root"]["user_secret_key"].GetValue<string>();
                LoginUserInfo.jinshan_push_url = cfg["root"]["push_url"].GetValue<string>();
            } catch {
                Environment.Exit(-100);
            }
        }

        private static void saveToConfig() {
            try {
                // Loads the existing file and overwrites only these keys. Other keys are kept, and
                // any failure exits with -1.
                SharpConfig.Configuration cfg = SharpConfig.Configuration.LoadFromFile(appPath + "/data.ini", System.Text.Encoding.UTF8);
                cfg["root"]["isLogin"].SetValue(LoginUserInfo.isLogin);
                cfg["root"]["session_key"].SetValue(LoginUserInfo.session_key);
                cfg["root"]["user_id"].SetValue(LoginUserInfo.user_id);
                cfg["root"]["user_name"].SetValue(LoginUserInfo.user_name);
                cfg["root"]["head_url"].SetValue(LoginUserInfo.head_url);

                cfg["root"]["live_room_id"].SetValue(LoginUserInfo.live_room_id);
                cfg["root"]["user_secret_key"].SetValue(LoginUserInfo.user_secret_key);
                cfg["root"]["push_url"].SetValue(LoginUserInfo.jinshan_push_url);

                cfg.Save(appPath + "/data.ini", System.Text.Encoding.UTF8);
            } catch {
                Environment.Exit(-1);
            }
        }

        /// <summary>
        /// Overwrites head.jpg with the raw response body. An empty body keeps the cached photo.
        /// </summary>
        private static void resolveHeadLogo(string url) {
            var response = GetHeadLogoAPI.Excute(url);
            byte[] bytes = response.RawBytes;
            if (bytes == null || bytes.Length == 0)
                return;
            //创建文件  
            FileStream fs = new FileStream(appPath + "/head.jpg", FileMode.Create, FileAccess.Write);

            //初始化二进制写入器  
            BinaryWriter w = new BinaryWriter(fs);
            // Write errors are swallowed. FileMode.Create has already truncated any earlier
            // head.jpg, so a failed write leaves it empty or partial.
            try {
                w.Write(bytes);
            } catch (Exception) { }

            //释放资源  
            w.Close();
            fs.Close();
        }

        /// <summary>
        /// Runs only when the file is missing, and an existing file is never touched. The defaults
        /// cover all the keys that readFromConfig reads, so a fresh file loads without reaching the
        /// -100 exit.
        /// </summary>
        private static void initConfigFile(string path) {
            if (!File.Exists(path)) {
                FileStream file = new FileStream(path, FileMode.OpenOrCreate, FileAccess.Write);
                try {
                    file.Lock(0, file.Length);

                    StreamWriter sw = new StreamWriter(file);
                    sw.WriteLine("[root]");
                    sw.WriteLine("isLogin=False");
                    sw.WriteLine("session_key=");
                    sw.WriteLine("user_id=0");
                    sw.WriteLine("live_room_id=0");
                    sw.WriteLine("user_secret_key=");
                    sw.WriteLine("push_url=");
                    sw.WriteLine("user_name=");
                    sw.WriteLine("head_url=");

                    file.Unlock(0, file.Length);
                    // Flush pushes the buffered lines to the stream before Close; without it the
                    // new file could stay empty.
                    sw.Flush();
                    sw.Close();
                } finally {
                    if (file != null)
                        file.Dispose();
                }
            }
        }
    }
}

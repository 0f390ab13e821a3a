/*
 * Runs on a worker thread that the form's timer starts. It fetches the room condition and, when
 * the room is no longer live, clears the shared timerRunning flag under mainForm.locker, so the
 * next tick closes the form. Non-OK replies and empty bodies are ignored, which leaves the flag
 * untouched.
 */
using System.Windows.Forms;
using RestSharp;
using System.Net;

namespace roomState.liveRoomGetRoomCondition
{
    class LiveRoomGetRoomConditionController
    {

        public void Execute() 
        {
            
            IRestResponse<LiveRoomGetRoomConditionResponse> response = LiveRoomGetRoomConditionAPI.Execute();

            if (response.StatusCode == HttpStatusCode.OK)
            {

                LiveRoomGetRoomConditionResponse liveRoomCondition = response.Data;

                if (liveRoomCondition != null) 
                {
                    switch (liveRoomCondition.room_state) 
                    {
                        case 0:
                            //正常直播中
                            break;
                        case 1:
                            // The message box is shown while the lock is held, so a timer tick on
                            // the UI thread waits on locker until the user dismisses it.
                            lock (mainForm.locker) 
                            {
                                mainForm.timerRunning = false;
                                MessageBox.Show("直播已关闭","星云直播");
                            }
                            break;
                        // Any value other than 0 or 1 also stops polling.
                        default:
                            //其他情况，关播（被管理后台关闭）
                            lock (mainForm.locker)
                            {
                                mainForm.timerRunning = false;
                                MessageBox.Show("直播已被管理员关闭，如果有疑问请联系管理员", "星云直播");
                            }
                            break;
                    }
                }
            }
        }
    }
}

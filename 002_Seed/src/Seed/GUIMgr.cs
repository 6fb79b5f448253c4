/*
 * Keeps one frame controller per name, the list of frames whose views are open, and two
 * name-to-handler tables for button and close events. A frame's view exists only between ShowFrame
 * and CloseFrame, and a non-null view is what marks it shown. ShowFrame builds the view, then
 * binds the frame's events and starts it; CloseFrame undoes these steps. Update drives only shown
 * frames.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Seed
{
    /// <summary>
    /// Registers the frames by name, shows and closes their views, and routes the buttons' events
    /// to the handlers the frames register.
    /// </summary>
    public class GUIMgr
    {
        private Dictionary<string, GUIFrame> frames = new Dictionary<string, GUIFrame>();
        private List<GUIFrame> shown = new List<GUIFrame>();
        /// <summary>
        /// One handler per event name; a later RegisterEvent replaces the earlier one.
        /// </summary>
        private Dictionary<string, Action<string>> events = new Dictionary<string, Action<string>>();
        private Dictionary<string, Action<string>> closeEvents = new Dictionary<string, Action<string>>();

        public float CameraSize = 1f;
        public Camera UICamera;

        public void RegisterFrame<TM>(string name) where TM : GUIFrame, new()
        {
            // A repeated name keeps the first controller and its state.
            if (frames.ContainsKey(name))
                return;
            TM frame = new TM();
            frame.name = name;
            frames.Add(name, frame);
        }

        public void UnRegisterFrame(string name)
        {
            UnRegisterFrame(name, false);
        }

        public void UnRegisterFrame(string name, bool destroy)
        {
            if (!frames.ContainsKey(name))
                return;
            // Closing first lets the frame drop its events and view before it is forgotten.
            CloseFrame(name);
            frames.Remove(name);
        }

        public GUIFrame getFrame(string name)
        {
            GUIFrame frame;
            frames.TryGetValue(name, out frame);
            return frame;
        }

        public void ShowFrame(string name)
        {
            ShowFrame(name, false);
        }

        public void ShowFrame(string name, bool onTop)
        {
            GUIFrame frame = getFrame(name);
            if (frame == null)
            {
                Debuger.LogError("frame is not registered: " + name);
                return;
            }
            // A frame already shown is left as it is, so a second ShowFrame does not create a
            // second view.
            if (frame.view != null)
                return;
            frame.view = App.game.resMgr.Instantiate(name, false) as GameObject;
            frame.view.name = name;
            shown.Add(frame);
            frame.RegisterEvents();
            // Started at once, before the caller goes on to feed the frame.
            frame.Start();
        }

        public void CloseFrame(string name)
        {
            GUIFrame frame = getFrame(name);
            if (frame == null || frame.view == null)
                return;
            shown.Remove(frame);
            frame.UnRegisteEvents();
            App.game.resMgr.Destory(frame.view, true, false);
            // Clearing view lets a later ShowFrame build it again and makes a second CloseFrame
            // return early.
            frame.view = null;
        }

        public void RegisterEvent(string name, Action<string> handler)
        {
            events[name] = handler;
        }

        public void UnRegisterEvent(string name)
        {
            events.Remove(name);
        }

        public void sendEvnet(string name, string msg)
        {
            Action<string> handler;
            if (events.TryGetValue(name, out handler))
                handler(msg);
            else
                Debuger.Log("no handler for event " + name);
        }

        public void RegisterCloseEvent(string name, Action<string> handler)
        {
            closeEvents[name] = handler;
        }

        public void UnRegisterCloseEvent(string name)
        {
            closeEvents.Remove(name);
        }

        public void PlayMenuSound(string name)
        {
            Debuger.Log("menu sound " + name);
        }

        /// <summary>
        /// Updates every shown frame.
        /// </summary>
        public void Update()
        {
            // A copy is walked so a frame may close itself or others during its Update; a frame
            // closed earlier in this pass has a null view and is skipped.
            foreach (GUIFrame frame in shown.ToArray())
            {
                if (frame.view != null)
                    frame.Update();
            }
        }
    }
}

/*
 * Holds the serialized setup for close-up screens and the on/off state of elevator buttons. Each
 * UpObjEvent pairs a close-up prefab with Event entries. Each entry maps a child object name to
 * NGUI delegate lists, which UpScreenGroup.UpEventEntry copies onto matching triggers. The bool
 * flags are editor requests that UpScreenGroup's AddEvent, DeleteList and DeleteEvent act on and
 * reset.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class UpScreenGroup
{
    /// <summary>
    /// アップ画面ボタンに適応させるイベント
    /// </summary>
    [Serializable] public class UpObjEvent
    {
		[SerializeField, HideInInspector]
		public GameObject prefabs;

        public string Tag 
        {
            // Falls back to a fixed placeholder label when no prefab is assigned.
            get { return (prefabs != null)? prefabs.name : "アップ画面プレハブ無し"; } 
        }

		[SerializeField, HideInInspector]
        public List<Event> upevent;

		public bool inspector;
		/// <summary>
		/// When set, AddEvent appends one empty Event and clears the flag.
		/// </summary>
		public bool addevent = false;
		/// <summary>
		/// DeleteList removes the first UpObjEvent whose flag is set.
		/// </summary>
		public bool   delete = false;


        public UpObjEvent()
        {
            this.prefabs = null;
            this.upevent = new List<Event>();
        }

        [Serializable] public class Event 
        {
            public GameObject           obj;
            public string           objname;
            /// <summary>
            /// UpEventEntry assigns this list to the trigger's onPress, not to a separate add
            /// handler.
            /// </summary>
            public List<EventDelegate> addevent;
            public List<EventDelegate>  release;
            public List<EventDelegate>     drag;
            public List<EventDelegate>  dragout;

            /// <summary>
            /// DeleteEvent removes at most one flagged Event per UpObjEvent on each call.
            /// </summary>
            public bool    delete = false;

            public Event()
            {
                this.addevent  = new List<EventDelegate>();
                this.release = new List<EventDelegate>();
                this.drag    = new List<EventDelegate>();
                this.dragout = new List<EventDelegate>();
            }
        }
	}

    private class ElevatorButton
    {
        private UISprite button;
        private UILabel label;

        private bool isactive;
        public ElevatorButton(UISprite _button, UILabel _label)
        {
            this.button = _button;
            this.label = _label;

            if (this.button != null) this.button.color = Color.gray;
            if (this.label != null) this.label.color = Color.gray;

            // Going through the setter tints the button and label gray and records the button as
            // inactive.
            this.IsActive = false;
        }
    
        public bool IsActive
        {
            get { return this.isactive; }
            set 
            {
                this.isactive = value; 
                // The null checks allow a button without a sprite or a label. Active shows white,
                // and inactive shows gray.
                if (this.button != null) this.button.color = this.isactive ? Color.white : Color.gray;
                if (this.label != null) this.label.color = this.isactive ? Color.white : Color.gray;
            }
        }
    }
}

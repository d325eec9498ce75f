// Small replacement for the TouchScript input library (TouchScript.Gestures): a touch goes to the
// gesture of the front-most object whose BoxCollider (size x world scale, around position + center)
// holds the touch's world point. An object whose collider was destroyed gets no touches.
using System;
using UnityEngine;

namespace TouchScript
{
	internal static class TouchManager
	{
		private static Gestures.MetaGesture touched;

		internal static void tap(Vector2 screen) { hit<Gestures.TapGesture>(screen)?.tap(); }

		internal static void begin(Vector2 screen)
		{
			touched = hit<Gestures.MetaGesture>(screen);
			send(Gestures.MetaGesture.Phase.Began, screen);
		}

		internal static void move(Vector2 screen) { send(Gestures.MetaGesture.Phase.Moved, screen); }

		internal static void end(Vector2 screen)
		{
			send(Gestures.MetaGesture.Phase.Ended, screen);
			touched = null;
		}

		private static void send(Gestures.MetaGesture.Phase phase, Vector2 screen)
		{
			if (touched != null) touched.touch(phase, screen);
		}

		private static T hit<T>(Vector2 screen) where T : Component
		{
			Camera camera = Camera.main;
			if (camera == null) return null;
			Vector3 point = camera.ScreenToWorldPoint(new Vector3(screen.x, screen.y, 0));
			T front = null;
			float frontZ = float.MaxValue;
			foreach (GameObject go in UnityPlayer.objects) {
				T gesture = go.GetComponent<T>();
				BoxCollider box = go.GetComponent<BoxCollider>();
				if (gesture == null || box == null) continue;
				Vector3 scale = go.transform.lossyScale;
				Vector3 centre = go.transform.position + Vector3.Scale(box.center, scale);
				bool inside = Math.Abs(point.x - centre.x) <= Math.Abs(box.size.x * scale.x) / 2
					&& Math.Abs(point.y - centre.y) <= Math.Abs(box.size.y * scale.y) / 2;
				// Nearer the camera (lower z) is in front; on a tie the later object is drawn on top.
				if (inside && centre.z <= frontZ) {
					front = gesture;
					frontZ = centre.z;
				}
			}
			return front;
		}
	}
}

namespace TouchScript.Gestures
{
	public class TapGesture : MonoBehaviour
	{
		public event EventHandler<EventArgs> Tapped;

		internal void tap() { Tapped?.Invoke(this, EventArgs.Empty); }
	}

	public class TouchPoint
	{
		/// <summary>Screen pixels, origin bottom-left.</summary>
		public Vector2 Position { get; internal set; }
	}

	public class MetaGestureEventArgs : EventArgs
	{
		public TouchPoint Touch { get; internal set; }
	}

	public class MetaGesture : MonoBehaviour
	{
		internal enum Phase { Began, Moved, Ended }

		public event EventHandler<MetaGestureEventArgs> TouchBegan, TouchMoved, TouchEnded;

		internal void touch(Phase phase, Vector2 screen)
		{
			MetaGestureEventArgs args = new MetaGestureEventArgs { Touch = new TouchPoint { Position = screen } };
			(phase == Phase.Began ? TouchBegan : phase == Phase.Moved ? TouchMoved : TouchEnded)?.Invoke(this, args);
		}
	}
}

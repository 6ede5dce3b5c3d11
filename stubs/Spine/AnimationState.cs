// Stand-in for the Spine runtime: AnimationState, TrackEntry and Animation. Tracks play named animations
// over time; every animation lasts a stand-in 1 second. No bones are posed.
using System.Collections.Generic;

namespace Spine
{
	public class Animation
	{
		public Animation(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public float Duration { get { return 1f; } }
	}

	public class TrackEntry
	{
		internal double time;
		internal float delay;

		internal TrackEntry(Animation animation, bool loop, float delay)
		{
			Animation = animation;
			Loop = loop;
			this.delay = delay;
		}

		public Animation Animation { get; private set; }

		public bool Loop { get; set; }
	}

	public class AnimationState
	{
		public delegate void TrackEntryDelegate(TrackEntry trackEntry);

		public event TrackEntryDelegate Complete;

		readonly List<TrackEntry> m_tracks = new List<TrackEntry>();
		readonly List<List<TrackEntry>> m_queues = new List<List<TrackEntry>>();

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			Expand(trackIndex);
			TrackEntry entry = new TrackEntry(new Animation(animationName), loop, 0f);
			m_tracks[trackIndex] = entry;
			m_queues[trackIndex].Clear();
			return entry;
		}

		// Queues the animation after the track's last entry; delay counts from that entry's start,
		// and a delay of 0 or less is added to that entry's duration.
		public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
		{
			Expand(trackIndex);
			List<TrackEntry> queue = m_queues[trackIndex];
			TrackEntry last = 0 < queue.Count ? queue[queue.Count - 1] : m_tracks[trackIndex];
			if (last == null)
				return SetAnimation(trackIndex, animationName, loop);

			if (delay <= 0f)
				delay += last.Animation.Duration;
			TrackEntry entry = new TrackEntry(new Animation(animationName), loop, delay);
			queue.Add(entry);
			return entry;
		}

		public void ClearTracks()
		{
			for (int i = 0; i < m_tracks.Count; i++)
			{
				m_tracks[i] = null;
				m_queues[i].Clear();
			}
		}

		// Advances every track. Complete is raised when an entry reaches its end (at each loop for a
		// looping one); a queued entry takes over once its delay has passed.
		public void Update(float delta)
		{
			for (int i = 0; i < m_tracks.Count; i++)
			{
				TrackEntry entry = m_tracks[i];
				if (entry == null)
					continue;

				double before = entry.time;
				entry.time += delta;
				double duration = entry.Animation.Duration;
				int completes;
				if (entry.Loop)
					completes = (int)(System.Math.Floor(entry.time / duration) - System.Math.Floor(before / duration));
				else
					completes = before < duration && duration <= entry.time ? 1 : 0;

				for (int n = 0; n < completes && m_tracks[i] == entry; n++)
				{
					if (Complete != null)
						Complete(entry);
				}

				List<TrackEntry> queue = m_queues[i];
				while (m_tracks[i] == entry && 0 < queue.Count && queue[0].delay <= entry.time)
				{
					TrackEntry next = queue[0];
					queue.RemoveAt(0);
					next.time = entry.time - next.delay;
					m_tracks[i] = next;
					entry = next;
				}
			}
		}

		void Expand(int trackIndex)
		{
			while (m_tracks.Count <= trackIndex)
			{
				m_tracks.Add(null);
				m_queues.Add(new List<TrackEntry>());
			}
		}
	}
}

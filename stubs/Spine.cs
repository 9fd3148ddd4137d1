// Stand-in for the Spine runtime (Spine) and its Unity components (Spine.Unity): the timeline base
// types, the skeleton model and the animation component that the scripts use. Nothing is drawn.
using System.Collections.Generic;
using UnityEngine;

namespace Spine {
	public class Event {
	}

	public abstract class CurveTimeline {
		/// <summary>No caller sets a curve, so every segment between keys is linear.</summary>
		public CurveTimeline (int frameCount) {
		}

		public float GetCurvePercent (int frameIndex, float percent) {
			return percent;
		}

		public abstract void Apply (Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha);
	}

	/// <summary>Keys of three floats: time, x, y.</summary>
	public abstract class TranslateTimeline : CurveTimeline {
		public int boneIndex;
		public float[] frames;

		public TranslateTimeline (int frameCount) : base (frameCount) {
			frames = new float[frameCount * 3];
		}

		public void SetFrame (int frameIndex, float time, float x, float y) {
			frameIndex *= 3;
			frames [frameIndex] = time;
			frames [frameIndex + 1] = x;
			frames [frameIndex + 2] = y;
		}
	}

	public class Animation {
		/// <summary>
		/// The index in values of the first key whose time is above target, for keys of step floats
		/// each; the last key's time must be above target.
		/// </summary>
		public static int binarySearch (float[] values, float target, int step) {
			int low = 0, high = values.Length / step - 1;
			while (low < high) {
				int middle = (low + high) / 2;
				if (values [middle * step] > target) high = middle;
				else low = middle + 1;
			}
			return low * step;
		}
	}

	public class BoneData {
		public string name;
		public float rotation, scaleX = 1, scaleY = 1;

		public BoneData (string name) {
			this.name = name;
		}
	}

	public class SkeletonData {
		public List<BoneData> bones = new List<BoneData> ();

		public BoneData FindBone (string boneName) {
			return bones.Find (b => b.name == boneName);
		}
	}

	/// <summary>A bone starts in its setup pose, taken from its data.</summary>
	public class Bone {
		public BoneData data;
		public float rotation, scaleX, scaleY;

		public Bone (BoneData data) {
			this.data = data;
			rotation = data.rotation;
			scaleX = data.scaleX;
			scaleY = data.scaleY;
		}
	}

	public class Skeleton {
		public List<Bone> bones = new List<Bone> ();

		public Skeleton (SkeletonData data) {
			foreach (BoneData b in data.bones) bones.Add (new Bone (b));
		}

		public Bone FindBone (string boneName) {
			return bones.Find (b => b.data.name == boneName);
		}
	}

	/// <summary>Keeps the animation set on each track.</summary>
	public class AnimationState {
		readonly Dictionary<int, string> tracks = new Dictionary<int, string> ();

		public void SetAnimation (int trackIndex, string animationName, bool loop) {
			tracks [trackIndex] = animationName;
		}

		internal string Current (int trackIndex) {
			return tracks.TryGetValue (trackIndex, out string name) ? name : null;
		}
	}
}

namespace Spine.Unity {
	public class SkeletonDataAsset {
		readonly SkeletonData data;

		public SkeletonDataAsset (SkeletonData data) {
			this.data = data;
		}

		public SkeletonData GetSkeletonData (bool quiet) {
			return data;
		}
	}

	public class SkeletonRenderer : MonoBehaviour {
		public SkeletonDataAsset skeletonDataAsset;
		public string initialSkinName;
		/// <summary>None until Reset builds one from the data asset; without art there is none.</summary>
		public Skeleton skeleton;

		public virtual void Reset () {
			skeleton = skeletonDataAsset == null ? null : new Skeleton (skeletonDataAsset.GetSkeletonData (false));
		}
	}

	public class SkeletonAnimation : SkeletonRenderer {
		public bool loop;
		AnimationState animationState;

		public AnimationState state {
			get { return animationState ?? (animationState = new AnimationState ()); }
		}

		/// <summary>The animation on track 0.</summary>
		public string AnimationName {
			get { return state.Current (0); }
			set { state.SetAnimation (0, value, loop); }
		}
	}
}

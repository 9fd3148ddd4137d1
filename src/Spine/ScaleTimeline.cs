/*
 * Keyframed scale for one bone, reading the inherited frames array as time/x/y triples. Apply
 * blends scaleX and scaleY toward the setup scale times the keyed factors, weighted by alpha.
 */
using System.Collections.Generic;

namespace Spine {
	public class ScaleTimeline : TranslateTimeline {
		public ScaleTimeline (int frameCount) : base(frameCount) {
		}

		public override void Apply (Skeleton skeleton, float lastTime, float time, List<Event> firedEvents, float alpha) {
			float[] frames = this.frames;
			if (time < frames[0]) return; // Time is before first frame.

			Bone bone = skeleton.bones[boneIndex];

			if (time >= frames[frames.Length - 3]) { // Time is after last frame.
				bone.scaleX += (bone.data.scaleX * frames[frames.Length - 2] - bone.scaleX) * alpha;
				bone.scaleY += (bone.data.scaleY * frames[frames.Length - 1] - bone.scaleY) * alpha;
				return;
			}

			// Interpolate between the previous frame and the current frame.
			int frame = Animation.binarySearch(frames, time, 3);
			float prevFrameX = frames[frame - 2];
			float prevFrameY = frames[frame - 1];
			float frameTime = frames[frame];
			// frame points at the upper key's time, so frame - 3 is the previous key's time and
			// frame / 3 - 1 is the curve index; for example, frame 6 uses curve 1.
			float percent = 1 - (time - frameTime) / (frames[frame - 3] - frameTime);
			percent = GetCurvePercent(frame / 3 - 1, percent < 0 ? 0 : (percent > 1 ? 1 : percent));

			bone.scaleX += (bone.data.scaleX * (prevFrameX + (frames[frame + 1] - prevFrameX) * percent) - bone.scaleX) * alpha;
			bone.scaleY += (bone.data.scaleY * (prevFrameY + (frames[frame + 2] - prevFrameY) * percent) - bone.scaleY) * alpha;
		}
	}
}

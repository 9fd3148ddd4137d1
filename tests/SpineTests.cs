/*
 * Builds skeletons in code, each with one root bone of a chosen rotation and scale, and applies
 * timelines directly at given times and blend alphas, with no Game or scene.
 */
using Spine;
using Spine.Unity;
using Xunit;

// Spine timelines and bone look-ups.
public class SpineTests {
	static Skeleton Skeleton (float rotation, float scale) {
		SkeletonData data = new SkeletonData ();
		data.bones.Add (new BoneData ("root") { rotation = rotation, scaleX = scale, scaleY = scale });
		return new Skeleton (data);
	}

	[Fact]
	public void RotateTimelineTurnsTheShortWayHoldsAfterTheLastKeyAndBlends () {
		// Keys of 170 at t=1 and -170 at t=2 are 20 apart the short way: t=1.5 gives 180, t=1.75
		// gives 185, and after the last key it holds at 190. With alpha 0.5 from 0 it reaches -85,
		// half of -170.
		RotateTimeline timeline = new RotateTimeline (2);
		timeline.SetFrame (0, 1, 170);
		timeline.SetFrame (1, 2, -170);
		Skeleton skeleton = Skeleton (0, 1);
		Bone bone = skeleton.bones [0];
		timeline.Apply (skeleton, 0, 0.5f, null, 1);
		Assert.Equal (0, bone.rotation);
		timeline.Apply (skeleton, 0, 1.5f, null, 1);
		Assert.Equal (180, bone.rotation, 3);
		timeline.Apply (skeleton, 0, 1.75f, null, 1);
		Assert.Equal (185, bone.rotation, 3);
		timeline.Apply (skeleton, 0, 3, null, 1);
		Assert.Equal (190, bone.rotation, 3);
		Skeleton blended = Skeleton (0, 1);
		timeline.Apply (blended, 0, 3, null, 0.5f);
		Assert.Equal (-85, blended.bones [0].rotation, 3);
	}

	[Fact]
	public void ScaleTimelineMultipliesTheSetupScale () {
		ScaleTimeline timeline = new ScaleTimeline (2);
		timeline.SetFrame (0, 0, 1, 1);
		timeline.SetFrame (1, 1, 2, 3);
		// With setup scale 2, t=0.5 gives keys 1.5 and 2, so 3 and 4; at t=2 with alpha 0.5,
		// scaleX moves halfway from 3 toward 4, giving 3.5.
		Skeleton skeleton = Skeleton (0, 2);
		timeline.Apply (skeleton, 0, 0.5f, null, 1);
		Assert.Equal (3, skeleton.bones [0].scaleX, 3);
		Assert.Equal (4, skeleton.bones [0].scaleY, 3);
		timeline.Apply (skeleton, 0, 2, null, 0.5f);
		Assert.Equal (3.5f, skeleton.bones [0].scaleX, 3);
	}

	[Fact]
	public void SpineBoneFindsTheBoneOnceTheRendererHasASkeletonAndInTheData () {
		SkeletonData data = new SkeletonData ();
		data.bones.Add (new BoneData ("head"));
		SkeletonDataAsset asset = new SkeletonDataAsset (data);
		SkeletonRenderer renderer = new SkeletonRenderer { skeletonDataAsset = asset };
		// GetBone returns null until Reset builds the renderer's skeleton; GetBoneData reads the
		// asset's data.
		Assert.Null (SpineBone.GetBone ("head", renderer));
		renderer.Reset ();
		Assert.Same (renderer.skeleton.bones [0], SpineBone.GetBone ("head", renderer));
		Assert.Same (data.bones [0], SpineBone.GetBoneData ("head", asset));
	}
}

/*
 * Runs a two-step key-frame sequence on a bare transform in 0.02-second frames. At 0.4 seconds the
 * scale still reads its start of 1, and 60 frames later both end values hold and the sequence has
 * stopped.
 */
using UnityEngine;
using Xunit;

public class AnimateTests
{
	[Fact]
	public void SequenceReachesItsEndValuesOneStepAfterAnother()
	{
		Play.EmptyScene();
		Transform target = new GameObject("Item").transform;
		Animate.SequenceKeyFrame sequence = new Animate.SequenceKeyFrame(1,
			new Animate.MoveToLocalX(2, target, 4f, 0.5f, Ease.EaseOutBack),
			new Animate.ScaleToLocalX(3, target, 2f, 0.5f, Ease.EaseOutBack));
		Animate.Instance.StartKeyFrame(sequence);

		for (int i = 0; i < 20; i++)
		{
			Host.Frame(0.02f);
		}
		Assert.Equal(1f, target.localScale.x, 3);
		for (int i = 0; i < 60; i++)
		{
			Host.Frame(0.02f);
		}

		Assert.False(Animate.Instance.IsPlaying(sequence));
		Assert.Equal(4f, target.localPosition.x, 3);
		Assert.Equal(2f, target.localScale.x, 3);
	}
}

/*
 * Tests the tween components and two small UI helpers by adding them to fresh objects, advancing
 * time with Engine.Run and reading positions, colors and sprites. The expected values show a
 * default one-second tween from the start value to the target. Mover sets up a move toward x 10
 * that is not removed after it plays. Positions and color channels are rounded to three places
 * before the exact comparisons.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TweenTests : EngineTest
{
	static TransitionMove Mover(TweenType type)
	{
		TransitionMove move = new GameObject("Mover").AddComponent<TransitionMove>();
		move.to = new Vector2(10, 0);
		move.type = type;
		move.oneTime = false;
		return move;
	}

	/// <summary>
	/// Rounding to three places keeps float noise from failing exact equality.
	/// </summary>
	static float X(Component c) => (float)Math.Round(c.transform.localPosition.x, 3);
	static float[] Rgba(Color c) => new[] { c.r, c.g, c.b, c.a }.Select(v => (float)Math.Round(v, 3)).ToArray();

	[Fact]
	public void MoveRunsOnStartEasedToItsEndCompletesOnceAndGoes()
	{
		int done = 0;
		TransitionMove move = Mover(TweenType.Once);
		GameObject go = move.gameObject;
		move.oneTime = true;
		// EaseInQuad squares the progress, so halfway through one second gives 0.25 × 10 = 2.5.
		move.easing = EaseType.EaseInQuad;
		move.completeAction.AddListener(() => done++);
		Engine.Run(0.5f);
		Assert.Equal(2.5f, X(move));
		Engine.Run(0.7f);
		// Once finished, oneTime removes the component, and the completion listener has run
		// exactly once.
		Assert.Equal((new Vector3(10, 0, 0), 1, null), (go.transform.localPosition, done, go.GetComponent<TransitionMove>()));
	}

	[Fact]
	public void MoveLoopsPingPongsWaitsAndPlaysBothWays()
	{
		int laps = 0;
		TransitionMove loop = Mover(TweenType.Loop), ping = Mover(TweenType.PingPong), late = Mover(TweenType.Once), back = Mover(TweenType.Once);
		TransitionMove loopBack = Mover(TweenType.Loop), far = Mover(TweenType.PingPong);
		loop.completeAction.AddListener(() => laps++);
		late.delay = 0.5f;
		back.runOnStart = loopBack.runOnStart = far.runOnStart = false;
		back.playReverse();
		// A loop played in reverse starts each lap from the end; a ping-pong turns at the end of its own leg.
		loopBack.playReverse();
		far.transitionParams = new[] { new TransitionParams { duration = 2 } };
		// With a two-second duration, 2 s out to 10 and 1 s back puts it at 5 after 3 s in total.
		far.start(true, 0);
		Engine.Run(0.5f);
		Assert.Equal((5f, 0f), (X(back), X(late)));
		Engine.Run(0.6f);
		Assert.Equal(5f, X(late));
		Engine.Run(0.7f);
		// At 1.8 s the one-second loop is 0.8 through its second lap (8). The ping-pong is on its
		// way back (10 − 8 = 2). The reversed loop shows 2 for the same reason.
		Assert.Equal((8f, 2f, 0f, 1, 2f), (X(loop), X(ping), X(back), laps, X(loopBack)));
		back.playForward();
		Engine.Run(1.2f);
		// After playForward, 1.2 s brings back from 0 to 10.
		Assert.Equal((10f, 5f), (X(back), X(far)));
	}

	[Fact]
	public void AlphaFadesItsImageAndCompletes()
	{
		int done = 0;
		Image image = new GameObject("Faded").AddComponent<Image>();
		image.color = Color.red;
		image.gameObject.AddComponent<TransitionAlpha>().completeAction.AddListener(() => done++);
		Engine.Run(0.5f);
		// Halfway through, only alpha has changed, from 1 to 0.5.
		Assert.Equal(new[] { 1, 0, 0, 0.5f }, Rgba(image.color));
		Engine.Run(0.7f);
		Assert.Equal((new Color(1, 0, 0, 0), 1), (image.color, done));
	}

	[Fact]
	public void ColorTweensEveryChannelForwardThenBack()
	{
		int done = 0;
		SpriteRenderer sprite = new GameObject("Tinted").AddComponent<SpriteRenderer>();
		TransitionColor tint = sprite.gameObject.AddComponent<TransitionColor>();
		tint.from = Color.black;
		tint.easing = EaseType.EaseOutQuad;
		tint.oneTime = false;
		tint.completeAction.AddListener(() => done++);
		// A loop played in reverse starts each lap from the end; a ping-pong turns at the end of its own leg.
		SpriteRenderer loopBack = new GameObject("Looped").AddComponent<SpriteRenderer>(), far = new GameObject("Pinged").AddComponent<SpriteRenderer>();
		TransitionColor looping = loopBack.gameObject.AddComponent<TransitionColor>(), pinging = far.gameObject.AddComponent<TransitionColor>();
		(looping.from, looping.type, pinging.from, pinging.type) = (Color.black, TweenType.Loop, Color.black, TweenType.PingPong);
		looping.runOnStart = looping.oneTime = pinging.runOnStart = pinging.oneTime = false;
		looping.start(false);
		pinging.transitionParams = new[] { new TransitionParams { duration = 2 } };
		pinging.start(true, 0);
		Engine.Run(0.5f);
		// EaseOutQuad gives 1 − (1 − 0.5)² = 0.75 on each color channel at half time, while alpha
		// stays 1.
		Assert.Equal(new[] { 0.75f, 0.75f, 0.75f, 1 }, Rgba(sprite.color));
		Engine.Run(0.7f);
		Assert.Equal(Color.white, sprite.color);
		tint.start(false);
		Engine.Run(1.2f);
		Assert.Equal((Color.black, 1), (sprite.color, done));
		// At 2.4 s the reversed one-second loop is 0.4 into a lap, so 1 − 0.4 = 0.6. The
		// two-second ping-pong has been coming back for 0.4 s, so it shows 0.8.
		Assert.Equal((0.6f, 0.8f), (Rgba(loopBack.color)[0], Rgba(far.color)[0]));
	}

	static Image Animated(Sprite[] sprites, bool loop)
	{
		SpriteAnimation animation = new GameObject("Animated").AddComponent<SpriteAnimation>();
		animation.image = animation.gameObject.AddComponent<Image>();
		animation.sprites = sprites;
		animation.animationSpeed = 0.5f;
		animation.isLoop = loop;
		return animation.image;
	}

	[Fact]
	public void SpriteAnimationShowsItsSpritesInTurnOnceOrLooping()
	{
		Sprite[] sprites = "abc".Select(c => new Sprite { name = c.ToString() }).ToArray();
		Image once = Animated(sprites, false), looped = Animated(sprites, true);
		foreach (string shown in new[] { "aa", "bb", "cc", "ca" })
		{
			// The waits add up to 0.1, 0.6, 1.1 and 1.6 s. At speed 0.5 the sprite changes every
			// half second, and only the looping one wraps back to "a".
			Engine.Run(shown == "aa" ? 0.1f : 0.5f);
			Assert.Equal(shown, once.sprite.name + looped.sprite.name);
		}
	}

	[Fact]
	public void MoveOnPathDrivesTheTruckToTheClickedStop()
	{
		MoveOnPath path = new GameObject("Path").AddComponent<MoveOnPath>();
		path.truck = new GameObject("Truck");
		TransitionMove move = path.truck.AddComponent<TransitionMove>();
		move.runOnStart = move.oneTime = false;
		move.completeAction.AddPersistentListener(path.TransitionComplete);
		path.wayPoints = Enumerable.Range(0, 4).Select(i => new GameObject("Stop " + i).transform).ToArray();
		for (int i = 0; i < 4; i++) path.wayPoints[i].localPosition = new Vector3(10 * i, 0, 0);
		// The stops are 10 apart, so a click on stop 2 means two legs toward x 20.
		path.OnLevelClicked(2);
		// One stop a leg: it passes stop 1 on its way to stop 2.
		Engine.Run(2f);
		Assert.Equal(10f, X(path.truck.transform));
		Engine.Run(1.5f);
		// The truck ends at stop 2 and currentPosition records that index.
		Assert.Equal((new Vector3(20, 0, 0), 2), (path.truck.transform.localPosition, path.currentPosition));
	}

	[Fact]
	public void MiscHidesObjectsResetsThePurchaseDialogueAndPauses()
	{
		GameObject parent = new GameObject("Black Image");
		MISC misc = new GameObject("Dialogue").AddComponent<MISC>();
		GameObject[] all = { parent, misc.gameObject, new GameObject("Part 0"), new GameObject("Part 1"), new GameObject("Part 2") };
		// The dialogue goes under Black Image. The three parts go under the dialogue.
		for (int i = 1; i < 5; i++) all[i].transform.SetParent(all[i < 2 ? 0 : 1].transform);
		foreach (GameObject part in all.Skip(2)) part.SetActive(false);
		misc.doOffBlackImageOfPurchaseDialogue();
		// The purchase reset hides Black Image, keeps the dialogue shown, leaves Part 0 hidden and
		// shows Parts 1 and 2.
		Assert.Equal(new[] { false, true, false, true, true }, all.Select(g => g.activeSelf));
		parent.SetActive(true);
		misc.doOffBlackImage();
		misc.hidITeself();
		Assert.Equal((false, false), (parent.activeSelf, misc.gameObject.activeSelf));
		misc.gameObject.SetActive(true);
		misc.doOffTrashTextImage();
		misc.pauseGame();
		// The trash-text call hides the dialogue again, and pauseGame stops time.
		Assert.Equal((false, 0f), (misc.gameObject.activeSelf, Time.timeScale));
	}
}

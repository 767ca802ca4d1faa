/*
 * Checks changecolorscript's fades by setting its static flags, stepping frames and reading the
 * material colours of a three-slot panel and a torus. Panel resets the static intro and comeback
 * flags itself, because statics keep their values from earlier tests. The last test calls Fade's
 * eases directly through a coroutine host and checks their midpoints and their use of scaled time.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The colour fades of changecolorscript, and the eases of Fade that they rest on.
/// </summary>
public class ColourTests : Scene
{
	/// <summary>
	/// Color offers white, red, green, yellow, cyan and magenta but no blue or black, so those two
	/// are made here.
	/// </summary>
	static readonly Color blue = new Color(0, 0, 1), black = new Color(0, 0, 0);
	Material[] materials;
	Material torus;

	/// <summary>
	/// Slots blue, black and green, a yellow torus, and the intro fade of Start run to its end.
	/// </summary>
	void Panel(bool finishIntro = true)
	{
		changecolorscript.intro = true;
		changecolorscript.comeback = false;
		torus = Make("Torus_MeshPart0").GetComponent<Renderer>().materials[0];
		torus.color = Color.yellow;
		GameObject panel = Make("panel");
		materials = panel.GetComponent<Renderer>().materials;
		materials[0].color = blue;
		materials[1].color = black;
		materials[2].color = Color.green;
		panel.AddComponent<changecolorscript>();
		// 520 frames is past the 511 frames after which the first test finds the intro fade
		// finished.
		if (finishIntro) Frames(520);
	}

	[Fact]
	public void StartFadesInFromWhiteAndRedOverTenSeconds()
	{
		Panel(finishIntro: false);
		// After one frame, slot 0 has jumped to white and slot 2 to red, the colours the intro
		// fades from.
		Frames(1);
		Assert.Equal(Color.white, materials[0].color);
		Assert.Equal(Color.red, materials[2].color);
		// At 251 frames, about halfway through, the red of slot 0 and the green of slot 2 are both
		// near 0.5.
		Frames(250);
		Assert.Equal(0.5f, materials[0].color.r, 2);
		Assert.Equal(0.5f, materials[2].color.g, 2);
		Frames(260);
		Assert.Equal(blue, materials[0].color);
		Assert.Equal(black, materials[1].color);
		Assert.Equal(Color.green, materials[2].color);
	}

	[Fact]
	public void GoRepeatsTheFlashEverySecond()
	{
		Panel();
		changecolorscript.go = true;
		Frames(51);
		Assert.True(materials[0].color.r > 0.9f);
		Frames(30);
		Assert.Equal(blue, materials[0].color);
		// The flash shows again 53 frames after the first check because go is still set; once go
		// is cleared, the colours settle back.
		Frames(23);
		Assert.True(materials[0].color.r > 0.9f);
		changecolorscript.go = false;
		Frames(30);
		Assert.Equal(Color.green, materials[2].color);
	}

	[Fact]
	public void Go2FlashesTheTorusRedOnce()
	{
		Panel();
		changecolorscript.go2 = true;
		Frames(6);
		Assert.True(torus.color.g < 0.1f);
		// The script clears go2 itself, so setting it once gives a single flash.
		Assert.False(changecolorscript.go2);
		Frames(30);
		Assert.Equal(Color.yellow, torus.color);
	}

	[Fact]
	public void Go3TurnsTheTorusGreenAndBackAfterFreq3()
	{
		Panel();
		changecolorscript.go3 = true;
		// Each frame starts a new fade towards green, so the torus turns green a little at a time.
		Frames(400);
		Assert.InRange(torus.color.r, 0.2f, 0.5f);
		Assert.True(changecolorscript.go3);
		Frames(130);
		// About 530 frames after go3 was set, the script has cleared it and the torus is yellow
		// again.
		Assert.False(changecolorscript.go3);
		Assert.Equal(Color.yellow, torus.color);
	}

	[Fact]
	public void ComebackRestoresTheStartColoursAfterFreqBack()
	{
		Panel();
		torus.color = materials[1].color = materials[2].color = Color.magenta;
		changecolorscript.comeback = true;
		// For 140 frames nothing changes; the restore starts only after that.
		Frames(140);
		Assert.Equal(Color.magenta, torus.color);
		Frames(12);
		// Slot 1 fades back from its own colour.
		Assert.True(materials[1].color.r > 0.9f);
		Frames(28);
		Assert.False(changecolorscript.comeback);
		Assert.Equal(Color.yellow, torus.color);
		Assert.Equal(black, materials[1].color);
		Assert.Equal(Color.green, materials[2].color);
	}

	[Fact]
	public void FadeEasesShapeTheMiddleEndExactlyAndFollowScaledTime()
	{
		// Any MonoBehaviour can run the coroutines; EndLineCollision only serves as the host here.
		MonoBehaviour host = Make("host").AddComponent<EndLineCollision>();
		EaseType[] eases = { EaseType.None, EaseType.In, EaseType.Out, EaseType.InOut };
		Material[] faded = new Material[eases.Length];
		for (int i = 0; i < eases.Length; i++)
		{
			faded[i] = new Material();
			host.StartCoroutine(Fade.use.Colors(faded[i], black, Color.white, 1, eases[i]));
		}
		// The linear fade reads 0.5, so this is halfway: In reads 0.25, Out 0.75 and InOut 0.5.
		Frames(25);
		Assert.Equal(0.5f, faded[0].color.r, 3);
		Assert.Equal(0.25f, faded[1].color.r, 3);
		Assert.Equal(0.75f, faded[2].color.r, 3);
		Assert.Equal(0.5f, faded[3].color.r, 3);
		// With time scale 0, a hundred frames leave the In fade at 0.25, so the fades follow
		// scaled time.
		Time.timeScale = 0;
		Frames(100);
		Assert.Equal(0.25f, faded[1].color.r, 3);
		Time.timeScale = 1;
		Frames(30);
		Assert.All(faded, m => Assert.Equal(Color.white, m.color));
	}
}

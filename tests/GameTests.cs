/*
 * Plays the built game in a child dotnet process for each data row and checks its console output
 * against a regular expression. The row's commands are written to the child's standard input, one
 * per line. Input is then closed so the game's read loop ends, and all output is read. The shown
 * flag picks whether the pattern must match or must not.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

/// <summary>
/// Each row plays the start in a fresh process: its commands (";" between them), and a pattern that
/// what the game prints must (or must not) match.
/// </summary>
public class GameTests
{
	/// <summary>
	/// Activates the rocket, double-clicks at the screen's centre x of 400, then lets 70 frames
	/// pass.
	/// </summary>
	const string Fire = "send Rocket Activate; mouse 400 2; wait 7";

	/// <summary>
	/// Patterns are .NET regexes over the whole output: "." stops at a line break, so "(.|\n)*"
	/// spans lines, and literal parentheses are escaped. The star rows test edges: 12000 and 11999
	/// added before firing give star_3 and star_2, and 8499 gives star_1.
	/// </summary>
	[Theory]
	[InlineData("send Menu OnClickPlay", "Scene MainLevel", true)]
	[InlineData("send Menu OnClickHelp; look", "HelpPanel", true)]
	[InlineData("send Menu OnClickHelp; key A; look", "HelpPanel", false)]
	[InlineData("send Menu OnClickHelp; send Menu OnClickExitHelp; look", "HelpPanel", false)]
	[InlineData("key Escape; look", "HelpPanel|Scene MainLevel", false)]
	[InlineData("send Menu OnClickMoreGame", "opens https://play.google.com/store", true)]
	[InlineData("send Menu OnClickExit", "the game quits", true)]
	[InlineData("send Menu OnClickPlay; key Escape; wait 0.1; look", "Menu \\(", true)]
	[InlineData("load Level1; key A 3", "Scene MainLevel$", true)]
	[InlineData("send Menu OnClickPlay; load Level2", "Scene Level2", true)]
	[InlineData("load Level1; look", "LevelName: Level1\n.*\nScore: 0/13000\nGamePlayManager plays Music(.|\n)*sound on", true)]
	[InlineData("load Level1; send GamePlayManager AddScore 500; key A; load Level1; send GamePlayManager AddScore 100", "Score: 100/", true)]
	[InlineData("load Level1; send GamePlayManager AddScore -500; send GamePlayManager AddScore 200", "Score: -300/13000", true)]
	[InlineData("load Level1; send GamePlayManager ActivateSounds false; look; load Level1; look", "sound off(.|\n)*sound off", true)]
	[InlineData("load Level1; send GamePlayManager ActivateSounds false; send GamePlayManager ActivateSounds true; look", "sound on", true)]
	[InlineData("load Level1; send Rocket Activate; mouse 500; look", "Rocket plays Fuse\ncursor hidden(.|\n)*Rocket \\(1.0, -3.0", true)]
	[InlineData("load Level1; send Rocket Activate; mouse 900; look", "Rocket \\(2.0, -3.0", true)]
	[InlineData("load Level1; send Rocket Activate; mouse 400 2; wait 1; look", "Score: -2000/13000\nRocket plays TakeOff(.|\n)*Camera \\(0.0, 0.0, -10.0(.|\n)*Rocket \\(0.0, -2.0", true)]
	[InlineData("load Level1; send Rocket Activate; mouse 400 1", "TakeOff", false)]
	[InlineData("load Level1; mouse 400 2", "TakeOff", false)]
	[InlineData("load Level1; send Rocket Activate; mouse 400 2; wait 2.5; look", "Rocket \\(|DoubleClickHint", false)]
	[InlineData("load Level1; " + Fire, "Level (complete|failed)", false)]
	[InlineData("load Level2; " + Fire, "EndLvlMsg\\(Clone\\): Level failed: 1", true)]
	[InlineData("load Level3; " + Fire, "EndLvlMsg\\(Clone\\): Level complete!", true)]
	[InlineData("load Level3; send GamePlayManager UpdateStatus; wait 2; send GamePlayManager UpdateStatus; wait 5", "complete!(.|\n)*complete!", false)]
	[InlineData("load Level3; send GamePlayManager AddScore 12000; " + Fire + "; send EndLvlMsg(Clone) OnMouseDown", "star_3 True\nLevel3 completed True\nScene MainLevel", true)]
	[InlineData("load Level3; send GamePlayManager AddScore 11999; " + Fire + "; send EndLvlMsg(Clone) OnMouseDown", "star_2 True\nLevel3 completed", true)]
	[InlineData("load Level3; send GamePlayManager AddScore 8499; " + Fire + "; send EndLvlMsg(Clone) OnMouseDown", "star_1 True\nLevel3 completed", true)]
	[InlineData("load Level2; " + Fire + "; send EndLvlMsg(Clone) OnMouseDown", "star|completed|Scene MainLevel", false)]
	public void Plays(string commands, string pattern, bool shown)
	{
		// Example.dll is expected in the test assembly's own output folder.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "Example.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true
		};
		using Process game = Process.Start(start);
		// Only "; " with its space separates commands, so a command like "send EndLvlMsg(Clone)
		// OnMouseDown" reaches the game whole.
		game.StandardInput.Write(commands.Replace("; ", "\n"));
		// Closing input makes the game's ReadLine return null, so Main ends and standard output
		// closes; without it ReadToEnd would wait forever.
		game.StandardInput.Close();
		string output = game.StandardOutput.ReadToEnd();
		// A false shown asserts the pattern never appears, e.g. no TakeOff after a single click.
		if (shown)
			Assert.Matches(pattern, output);
		else
			Assert.DoesNotMatch(pattern, output);
	}
}

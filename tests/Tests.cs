/*
 * Drives the host with console lines and checks the status string it returns and the animation
 * triggers it prints. The constructor sends Console output into a per-instance StringWriter.
 * Played reads the "anim: " lines from it and clears the buffer, so each call returns only the
 * triggers since the previous one.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The jobs, through the host; one class, as the scene is static.
public class HostTests
{
	StringWriter output = new StringWriter();

	public HostTests()
	{
		Console.SetOut(output);
	}

	// the triggers played since the last call
	string[] Played()
	{
		// Trim removes any carriage return that WriteLine leaves on platforms that end lines with
		// CRLF.
		string[] played = output.ToString().Split('\n').Where(l => l.StartsWith("anim: ")).Select(l => l.Substring(6).Trim()).ToArray();
		output.GetStringBuilder().Clear();
		return played;
	}

	[Fact]
	public void StartARound()
	{
		Host host = new Host(false);
		Assert.Equal(new[] { host.dancer.nextMove }, Played());
		Assert.StartsWith("Score : 0 |", host.Step(""));
	}

	[Fact]
	public void PressTheRightMove()
	{
		Host host = new Host(false);
		// Drops the triggers fired during construction.
		Played();
		Assert.StartsWith("Score : 1 |", host.Step(host.dancer.nextMove));
		string[] played = Played();
		Assert.Equal("Success", played[0]);
		Assert.Equal(4, played.Length);
		Assert.StartsWith("Score : 2 |", host.Step(host.dancer.nextMove));
	}

	[Fact]
	public void PressAWrongMove()
	{
		Host host = new Host(false);
		host.Step(host.dancer.nextMove);
		// repeated: a kept old nextMove shows only in some random sets
		for (int i = 0; i < 20; i++)
		{
			Played();
			string status = host.Step(host.dancer.moves.First(m => m != host.dancer.nextMove));
			Assert.Equal(new[] { "fail", host.dancer.nextMove }, Played());
			Assert.StartsWith("Score : 0 |", status);
		}
	}

	[Fact]
	public void TurnTheDancer()
	{
		Host host = new Host(false);
		// The stub's Rotate adds angles without wrapping, so these are running totals: 6 then 0
		// means the hold at 700 undid the turn from the hold at 100.
		Assert.Contains("| turned 6 |", host.Step("hold 100"));
		Assert.Contains("| turned 0 |", host.Step("hold 700"));
		Assert.Contains("| turned 0 |", host.Step(""));
		host = new Host(true);
		Assert.Contains("| turned -6 |", host.Step("hold 700"));
	}

	[Fact]
	public void PopEffects()
	{
		Host host = new Host(false);
		// scene[0] is the dancer, so index 1 is the first effect sprite spawned into the scene.
		Transform sprite = GameObject.scene[1].transform;
		Assert.InRange(sprite.position.x, -3, 2);
		Assert.InRange(sprite.position.y, -3, 2);
		Assert.Equal(-1, sprite.position.z);
		for (int i = 0; i < 5; i++)
		{
			Assert.EndsWith("sprites 1", host.Step(""));
		}
		Assert.Equal(-1.5, sprite.position.z, 3);
		Assert.EndsWith("sprites 0", host.Step(""));
	}
}

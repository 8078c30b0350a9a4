/*
 * Runs the built jacc as the README does, in a temporary folder, on a small grammar with a conflict.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using Xunit;

/// <summary>
/// Runs the built jacc.dll through dotnet in a temporary folder, rewriting Foo.grm before each run
/// with a rule whose '+' is ambiguous. Run returns the exit code, a space, then standard output
/// followed by standard error, and tests check that text and the files left in the folder.
/// </summary>
public class JaccTests {
	/// <summary>
	/// xUnit makes a new instance for each test, so each test gets its own empty folder.
	/// </summary>
	readonly string folder = Directory.CreateTempSubdirectory().FullName;

	string Run(params string[] args) {
		File.WriteAllText(Path.Combine(folder, "Foo.grm"), "%token NUM\n%%\nexpr : expr '+' expr | NUM ;\n%%\n");
		string jacc = Path.Combine(AppContext.BaseDirectory, "jacc.dll");
		ProcessStartInfo start = new ProcessStartInfo("dotnet", args.Prepend(jacc)) {
			WorkingDirectory = folder, RedirectStandardOutput = true, RedirectStandardError = true
		};
		using Process process = Process.Start(start);
		string output = process.StandardOutput.ReadToEnd() + process.StandardError.ReadToEnd();
		process.WaitForExit();
		return process.ExitCode + " " + output;
	}

	string Read(string name) {
		return File.ReadAllText(Path.Combine(folder, name));
	}

	string[] Generated() {
		return Directory.GetFiles(folder, "*.cs");
	}

	[Fact]
	public void HelpWithoutArguments() {
		Assert.StartsWith("1 \nUsage: jacc", Run());
	}

	[Theory]
	[InlineData("-zz")]
	[InlineData("-p")]
	[InlineData("Bar.grm")]
	public void BadWordAfterTheGrammarIsReported(string word) {
		// Each case ends the reported message with the word: an unknown option, -p lacking its
		// value, or a second argument.
		Assert.Contains(" " + word + "\n", Run("Foo.grm", word));
		Assert.Empty(Generated());
	}

	[Fact]
	public void ParserTakesTheDefaultOrTheGivenName() {
		Run("Foo.grm");
		Assert.Contains("class Parser", Read("FooParser.cs"));
		// Here the grammar is named without its suffix, and Calc replaces the default
		// FooParser.cs.
		Run("-p", "Calc", "Foo");
		Assert.Contains("class Parser", Read("Calc.cs"));
	}

	[Theory]
	[InlineData("-n")]
	[InlineData("-i")]
	[InlineData("-doc")]
	public void NoParserIsWritten(string option) {
		Run(option, "Foo.grm");
		Assert.Empty(Generated());
		// Only -doc leaves a report file behind.
		Assert.Equal(option == "-doc", File.Exists(Path.Combine(folder, "Foo.report.html")));
	}

	[Fact]
	public void LogAndErrorsGoToTheirFilesAsVerbose() {
		Run("-v", "0", "-o", "log", "Foo.grm");
		Assert.Equal("", Read("log"));
		Run("-v", "2", "-o", "log", "-e", "errors", "Foo.grm");
		Assert.Contains("FooParser.cs", Read("log"));
		Assert.Contains("expr -> expr, '+', expr", Read("errors"));
		Assert.StartsWith("1 ", Run("-e", "errors", "Nope.grm"));
		Assert.Contains("<Nope.grm> not found", Read("errors"));
		// A log file inside a missing folder makes the run fail with exit code 1.
		Assert.StartsWith("1 ", Run("-o", "no/log", "Foo.grm"));
	}
}

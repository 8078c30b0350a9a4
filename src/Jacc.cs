/*
 * Entry point of the generator: it declares the command-line options, parses the arguments, copies
 * every value into the static Options settings and only then constructs a ParserGenerator, so all
 * settings are in place before generation starts. Option defaults are read from Options itself, so
 * an omitted option writes the same value back. The log and error streams are replaced with files
 * only when a name other than the console placeholder is given.
 */
using System;
using Ilog.Language.Syntax;
using Ilog.Language.Tools;

public class Jacc : Command {
	///
	/// Main procedure of JACC.
	///
	/// <param name="args">command-line parameters</param>
	///
	public static void Main(string[] args) {
		// define options
		Command.DefineOption("p", Options.ParserPrefix,
            "parser name (default: grammar=\"Foo.grm\" => parser=\"Foo" + Options.ParserPrefix + ".cs\")");
		// The default is the current Options value as text and is parsed back with int.Parse.
		Command.DefineOption("v", Options.Verbosity.ToString(),
            "information verbosity (number between 0 and 4)");
		Command.DefineOption("m", Options.InitMethodSize.ToString(), 
			"max number of instructions in parser initialization method");
		Command.DefineOption("amb", "",	"allow ambiguous actions (for dynamic parsing)");
		Command.DefineOption("trail", Options.TrailHistory.ToString(),
            "max size of trail history (for dynamic parsing)");
		Command.DefineOption("choices", Options.ChoiceHistory.ToString(), 
            "max size of choice history (for dynamic parsing)");
		Command.DefineOption("n", "", "do not generate the parser");
		Command.DefineOption("rrp", "", "resolve R/R conflicts based on precedence (dangerous!)");
		Command.DefineOption("doc", "", "generate only the grammar documentation");
		Command.DefineOption("i", "", "tolerate an incomplete grammar (no parser is generated)");
		Command.DefineOption("o", "System.Console.Out", "redirect the log to the specified file");
		Command.DefineOption("e", "System.Console.Error", "redirect errors to the specified file");
		// define argument
		Command.OptionalArgument(Options.GrammarPrefix);
		// define program usage
		Command.SetUsage("\nUsage: jacc [options] grammar_file(s)\n");
		// if no arguments are provided, print help instructions and quit
		if (args.Length == 0) {
			Command.PrintHelp();
			Environment.Exit(1);
		}
		// parse command line
		if (Command.ParseCommandLine(args)) {
			string filename = Command.GetArgument();
			string prefix = Command.FullFileNamePrefix(filename);
			string suffix = Command.FileNameSuffix(filename);
			string parserName = Command.GetOption("p");
			// The file prefix is prepended only to the default name; an explicit -p value is used
			// exactly as given.
			if (Command.ArgumentIsPresent && !Command.OptionIsPresent("p")) {
				parserName = prefix + parserName;
			}
			Options.GrammarPrefix = prefix;
			// An empty suffix keeps whatever GrammarSuffix Options already holds.
			if (suffix.Length > 0) {
				Options.GrammarSuffix = suffix;
			}
			Options.ParserPrefix = parserName;
			try {
				Options.Verbosity = int.Parse(Command.GetOption("v"));
				Options.InitMethodSize = int.Parse(Command.GetOption("m"));
				Options.TrailHistory = int.Parse(Command.GetOption("trail"));
				Options.ChoiceHistory = int.Parse(Command.GetOption("choices"));
			}
			catch (Exception) {
				Console.Error.WriteLine("*** -v, -m, -trail and -choices take a number");
				Command.PrintHelp(Console.Error);
				Environment.Exit(1);
			}
			Options.ResolveRRsWithPrecedence = Command.OptionIsPresent("rrp");
			Options.AllowChoiceActions = Command.OptionIsPresent("amb");
			Options.DocOnly = Command.OptionIsPresent("doc");
			Options.NoParser = Command.OptionIsPresent("n");
			Options.IsPermissible = Command.OptionIsPresent("i");
			// default output
			string fout = Command.GetOption("o");
			// The placeholder default means no file was requested; naming a file literally
			// "System.Console.Out" also keeps the console.
			if (!fout.Equals("System.Console.Out")) {
				try {
					Options.Out = new System.IO.StreamWriter(fout);
				}
				catch (Exception e) {
					// Printing the exception and exiting with 1 stops the run before any
					// generation starts without the requested log file.
					Console.Error.WriteLine(e);
					Console.Error.WriteLine("*** Couldn't create file " + fout);
					Environment.Exit(1);
				}
			}
			// default error
			string ferr = Command.GetOption("e");
			if (!ferr.Equals("System.Console.Error")) {
				try {
					Options.Error = new System.IO.StreamWriter(ferr);
				}
				catch (Exception e) {
					Console.Error.WriteLine(e);
					Console.Error.WriteLine("*** Couldn't create file " + ferr);
					Environment.Exit(1);
				}
			}
			// start the compiler
			new ParserGenerator();
		}
	}
}

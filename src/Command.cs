/*
 * Command line of a tool: options declared with a default and a description, one optional
 * argument, the usage text and the help. An option whose default is "" is a switch; any other takes
 * the next word as its value. Options are written with one dash.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ilog.Language.Tools {
	public class Command {
		// name, default value, description
		static readonly List<string[]> defined = new List<string[]>();
		static readonly Dictionary<string, string> given = new Dictionary<string, string>();
		static string argument, usage;

		public static bool ArgumentIsPresent { get; private set; }

		public static void DefineOption(string name, string defaultValue, string description) {
			defined.Add(new[] { name, defaultValue, description });
		}

		public static void OptionalArgument(string name) {
			argument = name;
		}

		public static void SetUsage(string text) {
			usage = text;
		}

		public static void PrintHelp(TextWriter to = null) {
			to ??= Console.Out;
			to.WriteLine(usage);
			foreach (string[] option in defined) {
				to.WriteLine(("  -" + option[0] + (option[1] == "" ? "" : " <value>")).PadRight(20) + option[2]);
			}
		}

		public static bool ParseCommandLine(string[] args) {
			for (int i = 0; i < args.Length; i++) {
				string word = args[i], error = null;
				string[] option = defined.Find(o => "-" + o[0] == word);
				if (option != null && option[1] == "") {
					given[option[0]] = "";
				} else if (option != null && i + 1 < args.Length) {
					given[option[0]] = args[++i];
				} else if (option != null) {
					error = "missing value of option " + word;
				} else if (word.StartsWith("-")) {
					error = "unknown option " + word;
				} else if (ArgumentIsPresent) {
					error = "unexpected argument " + word;
				} else {
					argument = word;
					ArgumentIsPresent = true;
				}
				if (error != null) {
					Console.Error.WriteLine("*** " + error);
					PrintHelp(Console.Error);
					return false;
				}
			}
			return true;
		}

		public static string GetArgument() {
			return argument;
		}

		public static bool OptionIsPresent(string name) {
			return given.ContainsKey(name);
		}

		public static string GetOption(string name) {
			return given.TryGetValue(name, out string value) ? value : defined.Find(o => o[0] == name)[1];
		}

		public static string FullFileNamePrefix(string filename) {
			return Path.ChangeExtension(filename, null);
		}

		public static string FileNameSuffix(string filename) {
			return Path.GetExtension(filename);
		}
	}
}

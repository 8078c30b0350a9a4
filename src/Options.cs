/*
 * Settings of the generator: Jacc sets them from the command line, the ParserGenerator reads them.
 */
using System;
using System.IO;

namespace Ilog.Language.Syntax {
	public static class Options {
		public static string GrammarPrefix = "grammar";
		public static string GrammarSuffix = ".grm";
		public static string ParserPrefix = "Parser";
		public static int Verbosity = 1;
		public static int InitMethodSize = 1000;
		public static int TrailHistory = 100;
		public static int ChoiceHistory = 100;
		public static bool ResolveRRsWithPrecedence, AllowChoiceActions, DocOnly, NoParser, IsPermissible;
		public static TextWriter Out = Console.Out;
		public static TextWriter Error = Console.Error;
	}
}

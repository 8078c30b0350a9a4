/*
 * Stand-in for the generator core, which is not part of this source: it hands the grammar to the
 * Gardens Point Parser Generator (NuGet package YaccLexTools.Gppg), run in-process, so grammars are
 * written in its yacc-style format. InitMethodSize, AllowChoiceActions, TrailHistory, ChoiceHistory
 * and ResolveRRsWithPrecedence have no counterpart in that tool.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Ilog.Language.Syntax {
	public class ParserGenerator {
		public ParserGenerator() {
			const string runtime = "ShiftReduceParserCode.cs";
			bool noParser = Options.NoParser || Options.DocOnly || Options.IsPermissible;
			bool hadRuntime = File.Exists(runtime);
			// the tool always writes a parser: an unwanted one is written aside and removed
			string parser = noParser ? Path.GetTempFileName() : Options.ParserPrefix + ".cs";
			List<string> args = new List<string> { "/out:" + parser };
			if (Options.DocOnly) {
				args.Add("/report");
			}
			if (Options.Verbosity > 1) {
				args.Add("/verbose");
			}
			// the tool reads a word that starts with '/' as an option
			args.Add(Path.GetRelativePath(".", Options.GrammarPrefix + Options.GrammarSuffix));
			Console.SetOut(Options.Verbosity > 0 ? Options.Out : TextWriter.Null);
			Console.SetError(Options.Error);
			Environment.ExitCode = (int)typeof(QUT.GPGen.CharacterUtilities).Assembly.EntryPoint.Invoke(null, new object[] { args.ToArray() });
			if (noParser) {
				File.Delete(parser);
				if (!hadRuntime) {
					File.Delete(runtime);
				}
			}
			Options.Out.Flush();
			Options.Error.Flush();
		}
	}
}

// Stand-in for the Yarn Spinner compiler (not available here): reads the plain-text dialogue files, no expression language.
//   title: NodeName          header line(s), then "---"; the node ends at "==="
//   Name: text               a line (a character name before the colon is optional); trailing "#tag"s are its metadata
//   <<command arg "a b">>    a registered command; built in: <<jump Node>>, <<stop>>, <<wait seconds>>, <<set $var to value>>
//   -> option text           options; the lines indented under an option are its body
//   {$var} {func("arg")}     inline values: a variable or a registered function with plain arguments
//   // comment
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;

namespace Yarn
{
    internal sealed class YarnStatement
    {
        internal string text;
        internal string command;
        internal string[] tags;
        internal List<YarnStatement> options;
        internal List<YarnStatement> body;
    }

    internal static class YarnScript
    {
        internal static Dictionary<string, List<YarnStatement>> LoadAll(string folder)
        {
            var nodes = new Dictionary<string, List<YarnStatement>>();
            if (Directory.Exists(folder))
            {
                foreach (var file in Directory.GetFiles(folder, "*.yarn", SearchOption.AllDirectories).OrderBy(f => f, StringComparer.Ordinal))
                {
                    Parse(File.ReadAllText(file), nodes, file);
                }
            }
            return nodes;
        }

        private static void Parse(string source, Dictionary<string, List<YarnStatement>> nodes, string file)
        {
            string title = null;
            List<(int indent, string text)> body = null;
            foreach (var raw in source.Replace("\r", "").Split('\n'))
            {
                string line = raw.Trim();
                if (body == null)
                {
                    if (line.StartsWith("title:"))
                    {
                        title = line.Substring(6).Trim();
                    }
                    else if (line == "---")
                    {
                        body = new List<(int, string)>();
                    }
                }
                else if (line == "===")
                {
                    int i = 0;
                    if (title == null)
                    {
                        Debug.LogError($"{file}: a dialogue node without a title");
                    }
                    else
                    {
                        nodes[title] = Block(body, ref i, 0);
                    }
                    title = null;
                    body = null;
                }
                else if (line.Length > 0 && !line.StartsWith("//"))
                {
                    body.Add((Indent(raw), line));
                }
            }
        }

        private static int Indent(string line)
        {
            int n = 0;
            foreach (char c in line)
            {
                if (c == ' ')
                {
                    n++;
                }
                else if (c == '\t')
                {
                    n += 4;
                }
                else
                {
                    break;
                }
            }
            return n;
        }

        // Statements from line i on, while they are indented at least minIndent.
        private static List<YarnStatement> Block(List<(int indent, string text)> lines, ref int i, int minIndent)
        {
            var block = new List<YarnStatement>();
            while (i < lines.Count && lines[i].indent >= minIndent)
            {
                var (indent, text) = lines[i];
                if (text.StartsWith("->"))
                {
                    var options = new List<YarnStatement>();
                    while (i < lines.Count && lines[i].indent == indent && lines[i].text.StartsWith("->"))
                    {
                        // A condition after the option text (<<if ...>>) is not evaluated: every option is available.
                        var option = Line(Regex.Replace(lines[i].text.Substring(2), "<<.*?>>", "").Trim());
                        i++;
                        option.body = Block(lines, ref i, indent + 1);
                        options.Add(option);
                    }
                    block.Add(new YarnStatement { options = options });
                }
                else if (text.StartsWith("<<") && text.EndsWith(">>"))
                {
                    block.Add(new YarnStatement { command = text.Substring(2, text.Length - 4).Trim() });
                    i++;
                }
                else
                {
                    block.Add(Line(text));
                    i++;
                }
            }
            return block;
        }

        // Every statement of the blocks, options and their bodies included.
        internal static IEnumerable<YarnStatement> Statements(IEnumerable<YarnStatement> block)
            => block.SelectMany(s => new[] { s }.Concat(Statements(s.options ?? new List<YarnStatement>())).Concat(Statements(s.body ?? new List<YarnStatement>())));

        private static YarnStatement Line(string text)
        {
            var m = Regex.Match(text, @"^(.*?)((?:\s+#\S+)+)\s*$");
            return m.Success
                ? new YarnStatement { text = m.Groups[1].Value, tags = m.Groups[2].Value.Split((char[])null, StringSplitOptions.RemoveEmptyEntries).Select(t => t.Substring(1)).ToArray() }
                : new YarnStatement { text = text, tags = new string[0] };
        }
    }
}

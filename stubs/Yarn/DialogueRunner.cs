// Stand-in for Yarn Spinner's DialogueRunner, YarnProject and variable storage (Yarn Spinner, not available here): runs nodes of the plain-text dialogue.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Localization.Tables;
using Yarn.Markup;

namespace Yarn.Unity
{
    // The dialogue of Resources/Dialogue/*.yarn, read when first used. Its lines tagged #line:<id> make the English
    // "Dialogue" string table (entries line:<id>), live from the time a project is enabled.
    public class YarnProject : ScriptableObject
    {
        private static StringTable lineTable;
        private Dictionary<string, List<YarnStatement>> nodes;

        internal Dictionary<string, List<YarnStatement>> Nodes
            => nodes ??= YarnScript.LoadAll(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Resources", "Dialogue"));

        private void OnEnable()
        {
            if (lineTable != null) return;
            lineTable = CreateInstance<StringTable>();
            lineTable.TableCollectionName = "Dialogue";
            lineTable.LocaleIdentifier = "en";
            foreach (var line in YarnScript.Statements(Nodes.Values.SelectMany(n => n)))
                foreach (var tag in line.tags ?? new string[0])
                    if (tag.StartsWith("line:")) lineTable.AddEntry(tag, line.text);
        }

        public string[] NodeNames => Nodes.Keys.ToArray();
    }

    public class InMemoryVariableStorage
    {
        internal readonly Dictionary<string, object> values = new Dictionary<string, object>();

        /// <summary>
        /// Only string values can be set from outside in this stub. Yarn Spinner's storage also
        /// takes numbers and booleans and lets code read values back.
        /// </summary>
        public void SetValue(string variableName, string stringValue) => values[variableName] = stringValue;
    }

    public class DialogueRunner : MonoBehaviour, IActionRegistration
    {
        private const string StopSignal = "\0stop";

        [SerializeField] private YarnProject yarnProject;
        // When empty, every presenter in the scene (active or not) takes part.
        [SerializeField] private List<DialoguePresenterBase> dialoguePresenters = new List<DialoguePresenterBase>();

        public UnityEvent onDialogueComplete = new UnityEvent();

        private readonly Dictionary<string, Delegate> commands = new Dictionary<string, Delegate>();
        private readonly Dictionary<string, Delegate> functions = new Dictionary<string, Delegate>();
        private readonly InMemoryVariableStorage variableStorage = new InMemoryVariableStorage();
        private int registered;
        private int run;
        private int lineNumber;
        private string currentNode;
        private List<DialoguePresenterBase> presenters = new List<DialoguePresenterBase>();
        private CancellationTokenSource hurryUp, nextContent;

        public YarnProject YarnProject { get => yarnProject; set => yarnProject = value; }
        public List<DialoguePresenterBase> DialoguePresenters => dialoguePresenters;
        public InMemoryVariableStorage VariableStorage => variableStorage;
        public bool IsDialogueRunning { get; private set; }

        public bool NodeExists(string nodeName) => yarnProject != null && yarnProject.Nodes.ContainsKey(nodeName);

        public void StartDialogue(string nodeName)
        {
            if (IsDialogueRunning)
            {
                Debug.LogError($"Can't start dialogue from node {nodeName}: the dialogue is already running");
                return;
            }
            if (!NodeExists(nodeName))
            {
                Debug.LogError($"No node named {nodeName}");
                return;
            }
            RegisterActions();
            IsDialogueRunning = true;
            var task = Run(nodeName, ++run);
            task.GetAwaiter().OnCompleted(() => task.source?.LogError());
        }

        public void Stop()
        {
            if (!IsDialogueRunning)
            {
                return;
            }
            run++;
            RequestNextLine();
            var task = Finish();
            task.GetAwaiter().OnCompleted(() => task.source?.LogError());
        }

        public void RequestHurryUpLine() => hurryUp?.Cancel();

        public void RequestNextLine()
        {
            hurryUp?.Cancel();
            nextContent?.Cancel();
        }

        public void AddCommandHandler(string commandName, Delegate handler) => commands[commandName] = handler;

        public void AddFunction(string name, Delegate implementation) => functions[name] = implementation;

        /// <summary>
        /// This stub drops the declaration, unlike Yarn Spinner, which records it as the function's
        /// type signature for compilation. Here a function resolves only through AddFunction at run
        /// time.
        /// </summary>
        public void RegisterFunctionDeclaration(string name, Type returnType, Type[] parameterTypes)
        {
        }

        // Stands in for Yarn's line advancer: a click hurries the current line, which the presenters then end.
        private void Update()
        {
            if (IsDialogueRunning && Input.GetMouseButtonDown(0))
            {
                RequestHurryUpLine();
            }
        }

        private void RegisterActions()
        {
            for (; registered < Actions.registrationMethods.Count; registered++)
            {
                // This stub only ever passes Runtime. Yarn Spinner also calls these methods with
                // Compilation when it compiles a project.
                Actions.registrationMethods[registered](this, RegistrationType.Runtime);
            }
        }

        private async YarnTask Run(string nodeName, int id)
        {
            presenters = dialoguePresenters.Where(p => p != null).ToList();
            if (presenters.Count == 0)
            {
                presenters = FindObjectsOfType<DialoguePresenterBase>(true).ToList();
            }
            await YarnTask.WhenAll(presenters.Select(p => Guard(p.OnDialogueStartedAsync)));
            string next = nodeName;
            while (next != null && id == run)
            {
                if (!yarnProject.Nodes.TryGetValue(next, out var body))
                {
                    Debug.LogError($"No node named {next}");
                    break;
                }
                currentNode = next;
                lineNumber = 0;
                var signal = await RunBlock(body, id);
                next = signal == StopSignal ? null : signal;
            }
            if (id == run)
            {
                await Finish();
            }
        }

        private async YarnTask Finish()
        {
            await YarnTask.WhenAll(presenters.Select(p => Guard(p.OnDialogueCompleteAsync)));
            IsDialogueRunning = false;
            onDialogueComplete.Invoke();
        }

        // Null when the block ran to its end; else the node to jump to, or StopSignal.
        private async YarnTask<string> RunBlock(List<YarnStatement> block, int id)
        {
            foreach (var statement in block)
            {
                string signal = null;
                if (id != run)
                {
                    return StopSignal;
                }
                if (statement.options != null)
                {
                    var option = await RunOptions(statement.options);
                    signal = option == null ? StopSignal : await RunBlock(statement.options[option.DialogueOptionID].body, id);
                }
                else if (statement.command != null)
                {
                    signal = await RunCommand(statement.command);
                }
                else
                {
                    var line = MakeLine(statement);
                    var token = NewToken();
                    await YarnTask.WhenAll(presenters.Select(p => Guard(() => p.RunLineAsync(line, token))));
                }
                if (signal != null)
                {
                    return signal;
                }
            }
            return null;
        }

        // Every presenter is offered the options; the first to pick one wins and the others are told to move on.
        private async YarnTask<DialogueOption> RunOptions(List<YarnStatement> options)
        {
            var choices = options.Select((o, i) => new DialogueOption { DialogueOptionID = i, Line = MakeLine(o), IsAvailable = true }).ToArray();
            var token = NewToken();
            var done = new YarnTaskSource();
            DialogueOption chosen = null;
            int left = presenters.Count;
            foreach (var presenter in presenters)
            {
                YarnTask<DialogueOption> task;
                try
                {
                    task = presenter.RunOptionsAsync(choices, token);
                }
                catch (Exception e)
                {
                    Debug.LogException(e);
                    task = YarnTask.FromResult<DialogueOption>(null);
                }
                var awaiter = task.GetAwaiter();
                awaiter.OnCompleted(() =>
                {
                    try
                    {
                        var option = awaiter.GetResult();
                        if (chosen == null && option != null && option.DialogueOptionID >= 0 && option.DialogueOptionID < choices.Length)
                        {
                            chosen = option;
                        }
                    }
                    catch (Exception e)
                    {
                        Debug.LogException(e);
                    }
                    if (--left == 0 || chosen != null)
                    {
                        done.Complete(null);
                    }
                });
            }
            if (left == 0)
            {
                done.Complete(null);
            }
            await new YarnTask(done);
            RequestNextLine();
            if (chosen == null)
            {
                Debug.LogError($"No option was selected in node {currentNode}");
            }
            return chosen;
        }

        private async YarnTask<string> RunCommand(string text)
        {
            var parts = Split(text, char.IsWhiteSpace);
            if (parts.Count == 0)
            {
                return null;
            }
            string name = parts[0];
            // Only the four-word form "set $x to value" with a single plain value is handled here.
            // "<<set $x to $y + 1>>" has more parts, so it falls through to the command lookup and
            // logs that there is no handler. Yarn Spinner evaluates the expression.
            if (name == "set" && parts.Count == 4 && parts[1].StartsWith("$"))
            {
                variableStorage.values[parts[1]] = Argument(parts[3]);
                return null;
            }
            var args = parts.Skip(1).Select(Argument).ToList();
            switch (name)
            {
                case "stop":
                    return StopSignal;
                case "jump":
                    return args.Count > 0 ? Convert.ToString(args[0], CultureInfo.InvariantCulture) : StopSignal;
                case "wait":
                    await YarnTask.Delay((int)(Convert.ToSingle(args[0], CultureInfo.InvariantCulture) * 1000f));
                    return null;
            }
            if (!commands.TryGetValue(name, out var handler))
            {
                Debug.LogError($"No command handler for <<{text}>> in node {currentNode}");
                return null;
            }
            // Only a YarnTask result is awaited in this stub. A handler returning a coroutine or
            // an IEnumerator is not waited for, unlike Yarn Spinner, which holds the dialogue
            // until it ends.
            if (Invoke(handler, args, text) is YarnTask task)
            {
                await task;
            }
            return null;
        }

        private object Invoke(Delegate method, List<object> args, string what)
        {
            try
            {
                var parameters = method.Method.GetParameters();
                if (args.Count > parameters.Length)
                {
                    throw new ArgumentException($"{what}: {args.Count} arguments, {parameters.Length} expected");
                }
                var values = new object[parameters.Length];
                for (int i = 0; i < parameters.Length; i++)
                {
                    var p = parameters[i];
                    if (i < args.Count)
                    {
                        values[i] = ConvertTo(args[i], p.ParameterType);
                    }
                    else if (p.HasDefaultValue)
                    {
                        values[i] = p.DefaultValue;
                    }
                    else
                    {
                        throw new ArgumentException($"{what}: no value for {p.Name}");
                    }
                }
                return method.DynamicInvoke(values);
            }
            catch (Exception e)
            {
                Debug.LogException(e is TargetInvocationException t ? t.InnerException : e);
                return null;
            }
        }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value))
            {
                return value;
            }
            if (type.IsEnum)
            {
                return Enum.Parse(type, Convert.ToString(value, CultureInfo.InvariantCulture), true);
            }
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }

        // A command argument or inline value: "quoted", {expression}, $variable, function(args), true/false, a number, or a bare word.
        private object Argument(string term)
        {
            term = term.Trim();
            if (term.StartsWith("{") && term.EndsWith("}"))
            {
                // This stub evaluates no operators. "{$a + 1}" becomes "$a + 1", which is looked
                // up as a variable with that exact name and logged as having no value, where Yarn
                // Spinner would do the addition.
                return Argument(term.Substring(1, term.Length - 2));
            }
            if (term.Length >= 2 && term.StartsWith("\"") && term.EndsWith("\""))
            {
                return term.Substring(1, term.Length - 2);
            }
            if (term.StartsWith("$"))
            {
                if (variableStorage.values.TryGetValue(term, out var value))
                {
                    return value;
                }
                // This stub logs an error and yields null for a variable that was never set. Yarn
                // Spinner gives a declared variable its declared default.
                Debug.LogError($"Dialogue variable {term} has no value");
                return null;
            }
            var call = Regex.Match(term, @"^([A-Za-z_][\w.]*)\s*\((.*)\)$");
            if (call.Success)
            {
                if (!functions.TryGetValue(call.Groups[1].Value, out var function))
                {
                    Debug.LogError($"No function named {call.Groups[1].Value} in node {currentNode}");
                    return null;
                }
                return Invoke(function, Split(call.Groups[2].Value, c => c == ',').Select(Argument).ToList(), term);
            }
            if (term == "true" || term == "false")
            {
                return term == "true";
            }
            if (float.TryParse(term, NumberStyles.Float, CultureInfo.InvariantCulture, out var number))
            {
                return number;
            }
            return term;
        }

        // Splits on separators outside quotes, braces and brackets.
        private static List<string> Split(string text, Func<char, bool> isSeparator)
        {
            var parts = new List<string>();
            var current = new StringBuilder();
            int depth = 0;
            bool quoted = false;
            foreach (char c in text)
            {
                if (c == '"')
                {
                    quoted = !quoted;
                }
                else if (!quoted && (c == '(' || c == '{'))
                {
                    depth++;
                }
                else if (!quoted && (c == ')' || c == '}'))
                {
                    depth--;
                }
                if (!quoted && depth == 0 && isSeparator(c))
                {
                    if (current.Length > 0)
                    {
                        parts.Add(current.ToString());
                    }
                    current.Clear();
                }
                else
                {
                    current.Append(c);
                }
            }
            if (current.Length > 0)
            {
                parts.Add(current.ToString());
            }
            return parts;
        }

        private LocalizedLine MakeLine(YarnStatement statement)
        {
            string text = Regex.Replace(statement.text, @"\{[^{}]*\}", m => Convert.ToString(Argument(m.Value), CultureInfo.InvariantCulture));
            var speaker = Regex.Match(text, @"^([^:<>{}\[\]]+?):\s+(.*)$");
            return new LocalizedLine
            {
                TextID = statement.tags.FirstOrDefault(t => t.StartsWith("line:")) ?? $"line:{currentNode}-{lineNumber++}",
                RawText = text,
                Metadata = statement.tags,
                CharacterName = speaker.Success ? speaker.Groups[1].Value.Trim() : null,
                Text = new MarkupParseResult(text),
                TextWithoutCharacterName = new MarkupParseResult(speaker.Success ? speaker.Groups[2].Value : text)
            };
        }

        private LineCancellationToken NewToken()
        {
            hurryUp = new CancellationTokenSource();
            nextContent = new CancellationTokenSource();
            return new LineCancellationToken { HurryUpToken = hurryUp.Token, NextContentToken = nextContent.Token };
        }

        private static YarnTask Guard(Func<YarnTask> call)
        {
            try
            {
                return call();
            }
            catch (Exception e)
            {
                Debug.LogException(e);
                return YarnTask.CompletedTask;
            }
        }
    }
}

// Stand-in for UnityEngine.Windows.Speech keyword recognition: the host speaks a phrase (SpeechHost.Say) and every running recognizer holding it raises OnPhraseRecognized.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Windows.Speech
{
    public enum ConfidenceLevel { High, Medium, Low, Rejected }

    /// <summary>
    /// Unity's struct also carries phraseStartTime, phraseDuration and semanticMeanings, which this
    /// one does not.
    /// </summary>
    public struct PhraseRecognizedEventArgs
    {
        public readonly ConfidenceLevel confidence;
        public readonly string text;
        internal PhraseRecognizedEventArgs(string text, ConfidenceLevel confidence) { this.text = text; this.confidence = confidence; }
    }

    public abstract class PhraseRecognizer : IDisposable
    {
        public delegate void PhraseRecognizedDelegate(PhraseRecognizedEventArgs args);
        public event PhraseRecognizedDelegate OnPhraseRecognized;
        internal static readonly List<PhraseRecognizer> Running = new List<PhraseRecognizer>();
        static PhraseRecognizer() { Engine.Resetting += () => Running.Clear(); }
        bool disposed;

        public bool IsRunning => Running.Contains(this);
        public void Start() { if (!disposed && !IsRunning) Running.Add(this); }
        public void Stop() => Running.Remove(this);
        public void Dispose() { Stop(); disposed = true; OnPhraseRecognized = null; }
        internal abstract string Match(string phrase);
        internal abstract ConfidenceLevel MinimumConfidence { get; }
        internal void Raise(PhraseRecognizedEventArgs args) => OnPhraseRecognized?.Invoke(args);
    }

    public sealed class KeywordRecognizer : PhraseRecognizer
    {
        readonly string[] keywords;
        readonly ConfidenceLevel minimumConfidence;
        public IEnumerable<string> Keywords => keywords;

        public KeywordRecognizer(string[] keywords) : this(keywords, ConfidenceLevel.Medium) { }
        public KeywordRecognizer(string[] keywords, ConfidenceLevel minimumConfidence)
        {
            if (keywords == null) throw new ArgumentNullException(nameof(keywords));
            if (keywords.Length == 0) throw new ArgumentException("At least one keyword must be specified.", nameof(keywords));
            this.keywords = (string[])keywords.Clone();
            this.minimumConfidence = minimumConfidence;
        }

        internal override string Match(string phrase) => keywords.FirstOrDefault(k => string.Equals(k, phrase, StringComparison.OrdinalIgnoreCase));
        internal override ConfidenceLevel MinimumConfidence => minimumConfidence;
    }

    /// <summary>Stand-in only: the host's voice. Engine.Reset stops every recognizer.</summary>
    public static class SpeechHost
    {
        /// <summary>Speaks a phrase: every running recognizer whose keywords hold it (ignoring case) and whose minimum
        /// confidence the given one reaches raises OnPhraseRecognized with its keyword. Returns how many did.</summary>
        public static int Say(string phrase, ConfidenceLevel confidence = ConfidenceLevel.High)
        {
            int n = 0;
            foreach (var r in PhraseRecognizer.Running.ToArray())
            {
                string keyword = r.Match(phrase?.Trim());
                // Lower enum values mean more confidence: with a Medium minimum, High and Medium
                // pass and Low is skipped. IsRunning is checked again because an earlier handler
                // may have stopped this recognizer.
                if (keyword == null || confidence > r.MinimumConfidence || !r.IsRunning) continue;
                r.Raise(new PhraseRecognizedEventArgs(keyword, confidence));
                n++;
            }
            return n;
        }
    }
}

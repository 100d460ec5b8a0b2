using System;
using System.IO;
using Host;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>The host started on a save file, with what it prints kept for the test to read.</summary>
	public sealed class Session : IDisposable
	{
		readonly StringWriter output = new StringWriter();
		readonly TextWriter console = Console.Out;
		public readonly string saveFile;
		readonly bool ownFile;

		public Session() : this(Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".txt"), true)
		{
		}

		public Session(string saveFile, bool ownFile = false)
		{
			this.saveFile = saveFile;
			this.ownFile = ownFile;
			Console.SetOut(output);
			Program.Start(saveFile);
		}

		public string Printed {
			get { return output.ToString(); }
		}

		/// <summary>Runs the commands and returns what they printed.</summary>
		public string Run(params string[] commands)
		{
			int start = output.GetStringBuilder().Length;
			foreach (string command in commands)
				Program.Run(command);
			return output.ToString().Substring(start);
		}

		public void Dispose()
		{
			Console.SetOut(console);
			if (ownFile)
				File.Delete(saveFile);
		}
	}
}

/*
 * Runs the subtitle conversion from the command line. It creates default settings, overrides them
 * from the arguments, and initializes a Processor with a file logger. It then scans the configured
 * folders and converts only the movies that have a subtitle not yet in SubRip form. Processor
 * events are written to the console: progress in the default colour, and both error events in red.
 * The handlers are attached before any work and detached before the processor is disposed. If
 * initialization throws, only the message is printed and folder processing still runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using ZNetCS.ToSrtConverter.Service;
using ZNetCS.Utilities;
using ZNetCS.Utilities.IO.Logging;

internal sealed class ConverterCli
{
  static void Main(string[] args)
  {
    ISettings settings;
    ILogger logger = LogManager.GetFileLogger();
    logger.Severity = Severity.Error;

    using (Processor processor = new Processor())
    {
      processor.ProgressChanged += processor_ProgressChanged;
      processor.Error += processor_Error;
      processor.CriticalError += processor_Error;

      // Settings must exist before ParseCommandLine, which only changes fields on this object.
      settings = Settings.Create();

      ParseCommandLine(args, settings);

      try
      {
        processor.Initialize(logger, settings);
      }
      catch (Exception ex)
      {
        System.Console.WriteLine(ex.Message);
      }

      var movies = processor.ProcessFolders();
      // A movie with subtitles of types SubRip and another type is processed, because one subtitle
      // is not SubRip. A movie whose only subtitle is SubRip is skipped. A movie with no subtitles
      // is also skipped, since Any is false on an empty list.
      processor.ProcessMovies(movies.Where(movie => movie.Subtitles.Any(subtitle => subtitle.Type != SubtitleType.SubRip)));

      processor.ProgressChanged -= processor_ProgressChanged;
      processor.Error -= processor_Error;
      processor.CriticalError -= processor_Error;
    }

    // The file logger writes on a background thread; disposing it writes the queued entries
    // before the process ends.
    logger.Dispose();
  }

  /// <summary>
  /// Every option has a short and a long spelling, and the short one wins when both are given. For
  /// example, "-sp A -SourcePath B" leaves the single path A. Options only switch features on, set
  /// values, or turn Stamp off; an option that is absent keeps the default from Settings.Create.
  /// </summary>
  private static void ParseCommandLine(IEnumerable<string> args, ISettings settings)
  {
    CommandLineParser parser = new CommandLineParser(args);

    bool sourcePathSet = false;
    if (parser.Contains("-sp"))
    {
      sourcePathSet = true;
      // Clearing first makes the given folder the only source path, replacing any configured ones
      // instead of adding to them.
      settings.Paths.Clear();
      settings.Paths.Add(new SourcePath { Path = parser.Single("-sp") });
    }

    if (parser.Contains("-SourcePath") && !sourcePathSet)
    {
      settings.Paths.Clear();
      settings.Paths.Add(new SourcePath { Path = parser.Single("-SourcePath") });
    }

    bool destinationPathSet = false;
    if (parser.Contains("-dp"))
    {
      destinationPathSet = true;
      settings.Destination = true;
      settings.DestinationPath = parser.Single("-dp");
    }

    if (parser.Contains("-DestinationPath") && !destinationPathSet)
    {
      settings.Destination = true;
      settings.DestinationPath = parser.Single("-DestinationPath");
    }

    bool backupPathSet = false;
    if (parser.Contains("-bp"))
    {
      backupPathSet = true;
      settings.Backup = true;
      settings.BackupPath = parser.Single("-bp");
    }

    if (parser.Contains("-BackupPath") && !backupPathSet)
    {
      settings.Backup = true;
      settings.BackupPath = parser.Single("-BackupPath");
    }

    bool mediaInfoPathSet = false;
    if (parser.Contains("-mip"))
    {
      mediaInfoPathSet = true;
      settings.MediaInfoExe = true;
      settings.MediaInfoExePath = parser.Single("-mip");
    }

    if (parser.Contains("-MediaInfoPath") && !mediaInfoPathSet)
    {
      settings.MediaInfoExe = true;
      settings.MediaInfoExePath = parser.Single("-MediaInfoPath");
    }

    bool destinationEncodingSet = false;
    if (parser.Contains("-de"))
    {
      destinationEncodingSet = true;
      settings.DestinationEncodingName = parser.Single("-de");
    }

    if (parser.Contains("-DestinationEncoding") && !destinationEncodingSet)
    {
      settings.DestinationEncodingName = parser.Single("-DestinationEncoding");
    }

    bool sourceEncodingSet = false;
    if (parser.Contains("-se"))
    {
      sourceEncodingSet = true;
      settings.SourceEncodingName = parser.Single("-se");
    }

    if (parser.Contains("-SourceEncoding") && !sourceEncodingSet)
    {
      settings.SourceEncodingName = parser.Single("-SourceEncoding");
    }

    bool fixTagsSet = false;
    if (parser.Contains("-ft"))
    {
      fixTagsSet = true;
      settings.FixTags = true;
    }

    if (parser.Contains("-FixTags") && !fixTagsSet)
    {
      settings.FixTags = true;
    }

    bool stampExistingSet = false;
    // Giving this option turns Stamp off; the option takes no value.
    if (parser.Contains("-StExist"))
    {
      stampExistingSet = true;
      settings.Stamp = false;
    }

    if (parser.Contains("-StampExisting") && !stampExistingSet)
    {
      settings.Stamp = false;
    }

    bool doNotProcessSet = false;
    if (parser.Contains("-nop"))
    {
      doNotProcessSet = true;
      settings.DoNotProcess = true;
    }

    if (parser.Contains("-DoNotProcess") && !doNotProcessSet)
    {
      settings.DoNotProcess = true;
    }
  }

  /// <summary>
  /// Handles both Error and CriticalError. ResetColor stops the red colour from carrying over to
  /// later progress lines.
  /// </summary>
  private static void processor_Error(object sender, EventArgs<string> e)
  {
    System.Console.ForegroundColor = ConsoleColor.Red;
    System.Console.WriteLine(e.Value);
    System.Console.ResetColor();
  }

  private static void processor_ProgressChanged(object sender, ProgressChangedEventArgs e)
  {
    // The progress text arrives in UserState and is printed as one line.
    System.Console.WriteLine(e.UserState.ToString());
  }
}

/*
 * Maps a pair of records to a Green or Red palette option. One check needs a matching Kind and
 * more than four days between the record's end time and the data stamp. The other needs a matching
 * Kind and Tag equal to Level. Any exception during either check yields Red.
 */
using System;

  internal static class PageResolver
  {
    private static PaletteOption JobStatusisOverPartialAvailable(StandardRecord param1, DataRecord param2)
    {
      var partialAvailableTimeSpan = new TimeSpan();
      bool isPartialAvailable = false;
      var driveOver = PaletteOption.Red;

      try
      {
        if (((StateBase) param1).Kind == param2.Kind)
        {
          partialAvailableTimeSpan = ((StateBase) param1).EndTime - param2.Stamp;
          // The test is strictly greater than four days: an EndTime 4.5 days after Stamp gives
          // Green, exactly 4 days gives Red, and an EndTime before Stamp gives a negative span and
          // Red.
          isPartialAvailable = partialAvailableTimeSpan.TotalDays > 4 ? true : false;
          driveOver = isPartialAvailable ? PaletteOption.Green : PaletteOption.Red;
        }
        else
        {
          driveOver = PaletteOption.Red;
        }
      }
      catch
      {
        driveOver = PaletteOption.Red;
      }
      
      return driveOver;
    }

    private static PaletteOption JobStatusIsSameSamePartialAvailable(CompactRecord param1, DataRecord param2)
    {
      PaletteOption driveOver = PaletteOption.Red;
      
      try
      {
        if (((StateBase) param1).Kind == param2.Kind && ((StateBase) param1).Tag == param2.Level)
        {
          driveOver = PaletteOption.Green;
        }
        else
        {
          driveOver = PaletteOption.Red;
        }
      }
      catch
      {
        driveOver = PaletteOption.Red;
      }
      
      return driveOver;
    }
  }

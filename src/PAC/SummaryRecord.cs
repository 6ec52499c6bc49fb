/*
 * Holds one summary entry: an id and caption fixed at construction, plus a state code and passed,
 * warned and failed counters that callers overwrite directly.
 */
using System.Reflection;

namespace PAC
{
  [Obfuscation(
    Exclude = true,
    Feature = "rename"
  )]
  internal class SummaryRecord
  {
    private readonly string id;
    private int recordState;
    private readonly string caption;
    private int passedCount;
    private int warnedCount;
    private int failedCount;

    /// <summary>
    /// Every new record starts with RecordState 10; callers can change it afterwards.
    /// </summary>
    internal SummaryRecord(string id, string caption)
    {
      this.RecordState = 10;
      this.id = id;
      this.caption = caption;
    }

    internal string Id => this.id;

    public int RecordState
    {
      get
      {
        return recordState;
      }
      set
      {
        recordState = value;
      }
    }

    public string Caption => this.caption;

    /// <summary>
    /// The counters start at zero and accept any int, negatives included, and nothing ties them to
    /// each other or to RecordState.
    /// </summary>
    public int PassedCount
    {
      get
      {
        return this.passedCount;
      }
      set
      {
        this.passedCount = value;
      }
    }

    public int WarnedCount
    {
      get
      {
        return this.warnedCount;
      }
      set
      {
        this.warnedCount = value;
      }
    }

    public int FailedCount
    {
      get
      {
        return this.failedCount;
      }
      set
      {
        this.failedCount = value;
      }
    }
  }
}

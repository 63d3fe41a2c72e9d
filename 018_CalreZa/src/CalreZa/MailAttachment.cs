/*
 * Holds the path of a file to attach. Assigning Filename, directly or through the constructor,
 * first opens the file for shared reading and closes it again, so a missing or locked file fails
 * when it is assigned rather than later.
 */
using System;
using System.Net.Sockets;
using System.IO;
using ZallaFen;

// ===========================================================================

namespace CalreZa 
{
  public class MailAttachment
  {
    protected string msFilename = "";

    public MailAttachment()
    {
    }

    /// <param name="Filename">Name of file to be attached</param>
    public MailAttachment(string Filename)
    {
      this.Filename = Filename;
    }

    public string Filename
    {
      get { return msFilename;}
      set 
      {
        CheckFile(value);
        msFilename = value;
      }
    }

    private void CheckFile(string filename)
    {
      try
      {
        File.Open (filename, FileMode.Open, FileAccess.Read, FileShare.Read).Close();
      }
      catch (Exception e)
      {
        // Rethrows as a plain Exception that carries the original message and that exception's
        // inner exception, not the original itself.
        throw new Exception(e.Message, e.InnerException);
      }
    }
  }
}

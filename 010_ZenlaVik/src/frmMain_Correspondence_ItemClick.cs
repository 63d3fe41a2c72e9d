/*
 * Correspondence menu handlers that open the letter and e-mail screens through FormDisplay. The
 * third argument is a LetterEMailType value turned into its integer text, so one e-mail screen
 * serves both the outgoing and the incoming entry, and only that string tells them apart.
 */
using System;

namespace ZenlaVik
{
    public partial class frmMain
    {
        private void mnuCorrespondence_EMail_Click(object sender, EventArgs e)
        {
            FormDisplay("frmEMails", mnuCorrespondence_EMail.Caption, ((int)Functions.LetterEMailType.EMail).ToString());
        }

        private void mnuCorrespondence_Letter_Click(object sender, EventArgs e)
        {
            FormDisplay("frmLetters", mnuCorrespondence_Letter.Caption, ((int)Functions.LetterEMailType.Letter).ToString());
        }

        private void mnuCorrespondence_EMailIn_Click(object sender, EventArgs e)
        {
            FormDisplay("frmEMails", mnuCorrespondence_EMailIn.Caption, ((int)Functions.LetterEMailType.EMail_In).ToString());
        }
    }
}

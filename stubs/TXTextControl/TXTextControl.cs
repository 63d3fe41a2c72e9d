// Stand-in for TX Text Control (not served by any registry here), built on RichTextBox.

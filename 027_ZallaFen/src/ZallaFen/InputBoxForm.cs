/*
 * Declares a void handler type taking a sender and InputBoxValidatingArgs, in event-handler shape.
 */
namespace ZallaFen
{
  using System.Windows.Forms;

  public delegate void InputBoxValidatingHandler(object sender, InputBoxValidatingArgs e);
}

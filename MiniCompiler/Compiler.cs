using System;
using System.IO;
using System.Windows.Forms;
namespace MiniCompiler
{
    /// <summary>
    /// An EventHandler delegate to catch errors.
    /// </summary>
    /// <param name="sender">The object that raised the error.</param>
    /// <param name="e">The ErrorEventArgs instance for this delegate.</param>
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
}

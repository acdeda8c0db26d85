// Lanrilio.Windows library: a file that is written only when
// it is dropped somewhere.
using System;
using System.IO;

namespace Lanrilio.Windows.DragDrop
{
    public class FileDescriptor
    {
        /// <summary>The file's path.</summary>
        public string Name { get; set; }

        /// <summary>Writes the file's contents into the given stream.</summary>
        public Action<Stream> StreamContents { get; set; }
    }
}

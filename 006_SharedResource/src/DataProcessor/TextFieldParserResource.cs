/*
 * Pairs a TextFieldParser with the byte offset just past the rows it covers, and disposes the
 * parser with it.
 */
using System;
using Microsoft.VisualBasic.FileIO;

namespace Shared.Resource.DataProcessor
{
    public class TextFieldParserResource: IDisposable
    {
        public TextFieldParser TextFieldParser { get; set; }

        public long LastRowOffset { get; set; }

        #region IDisposable Support
        private bool disposedValue = false;

        /// <summary>
        /// The disposedValue flag makes repeated Dispose calls harmless. The parser is released
        /// only on the disposing path.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (!this.disposedValue)
            {
                if (disposing)
                {
                    if (this.TextFieldParser != null)
                    {
                        this.TextFieldParser.Dispose();
                    }
                }

                this.disposedValue = true;
            }
        }

        public void Dispose()
        {
            Dispose(true);
        }
        #endregion
    }
}

/*
 * Disposable contract that writes a PDF to a path, returning success asynchronously.
 */
using System;
using System.Threading.Tasks;

namespace SolnoRia.ClientFramework.Print
{
    public interface IPrint : IDisposable
    {
        Task<bool> CreatePdf(string filePath);
    }
}

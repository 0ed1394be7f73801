/*
 * Declares storing an object under a string name and reading it back as a requested type.
 */
namespace Obrotro.Xaxd.Context.Core;

public interface IAsyncLocalContext
{
    void Set(string name, object data);
    T Get<T>(string name); 
}

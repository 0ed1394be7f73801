// Stand-in for the controller services (not in the repo): the object SoapCore calls for a served contract;
// every call goes to the service's engine.
using System.Reflection;
using System.Reflection.Emit;

namespace ControllerStandIn.Engine;

public class ContractProxy : DispatchProxy
{
    private ServiceEngine engine;

    /// <summary>
    /// One interface joining the contract and the common contracts the snap-in's shared cmdlets call at the
    /// same address (SoapCore serves one service type per path).
    /// </summary>
    /// <remarks>Made once per contract: a second host in the same process serves the same joined type.</remarks>
    public static Type Joined(Type contract, IReadOnlyCollection<Type> also) => JoinedTypes.GetOrAdd(contract, _ => Join(contract, also));

    private static readonly System.Collections.Concurrent.ConcurrentDictionary<Type, Type> JoinedTypes = new();

    private static Type Join(Type contract, IReadOnlyCollection<Type> also)
    {
        var extra = also.Where(a => a != contract && !a.IsAssignableFrom(contract)).ToList();
        if (extra.Count == 0)
        {
            return contract;
        }

        var module = AssemblyBuilder.DefineDynamicAssembly(new AssemblyName("StandIn." + contract.Name), AssemblyBuilderAccess.Run).DefineDynamicModule("Joined");
        var joined = module.DefineType("StandIn." + contract.Name, TypeAttributes.Public | TypeAttributes.Interface | TypeAttributes.Abstract);
        joined.AddInterfaceImplementation(contract);
        extra.ForEach(joined.AddInterfaceImplementation);
        return joined.CreateType();
    }

    public static object Create(Type servedType, ServiceEngine engine)
    {
        var proxy = (ContractProxy)DispatchProxy.Create(servedType, typeof(ContractProxy));
        proxy.engine = engine;
        return proxy;
    }

    protected override object Invoke(MethodInfo targetMethod, object[] args) => engine.Dispatch(targetMethod, args);
}

/*
 * Declares what an instance offers. SetParameter takes a host name, host type and optional string,
 * and three getters return them separately. An instance reports its name, parameter string and
 * visibility, and can be set on, unset from, connected to or disconnected from a Definition.
 */
namespace com.quavanex.Base.System {
    
    [com.ms.vjsharp.cor.JavaInterface()]
    public interface Instance {
        
        void SetParameter(string iHostName, string iHostType, string iOptional);
        
        string GetParameterHostName();
        
        string GetParameterHostType();
        
        string GetParameterOptional();
        
        void RequestDestruction();
        
        string GetInstanceName();
        
        string GetInstanceParameter();
        
        void SetDefinition(Definition iDefinition);
        
        void UnsetDefinition();
        
        void ConnectDefinition(Definition iDefinition);
        
        void DisconnectDefinition(Definition iDefinition);
        
        int GetInstanceVisibility();
    }
}

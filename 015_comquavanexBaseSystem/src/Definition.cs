/*
 * Declares what a definition offers: creating and removing instances from a host name, host type
 * and optional string, and adding, finding, connecting, disconnecting and updating instances. It
 * also covers reading and setting an integer visibility. SequenceRegionDefinition and
 * SequenceRegionDefinitionImplementation both implement it.
 */
namespace com.quavanex.Base.System {
    
    [com.ms.vjsharp.cor.JavaInterface()]
    public interface Definition {
        
        Instance CreateInstance(string iHostName, string iHostType, string iOptional);
        
        void RemoveInstance(string iHostName, string iHostType, string iOptional);
        
        void UpdateInstances();
        
        void UpdateInstance(Instance iInstance);
        
        void RequestDestruction();
        
        string GetDefinitionName();
        
        void AddInstance(Instance iInstance);
        
        void RemoveInstance(Instance iInstance);
        
        void DisconnectInstance(Instance iInstance);
        
        void ConnectInstance(Instance iInstance);
        
        Instance FindInstance(string iInstanceName);
        
        int GetLocalVisibility();
        
        int GetVisibility();
        
        void SetLocalVisibility(int iLocalVisibility);
    }
}

using System;


namespace Obrotro.Storefront.Sdk.Resources {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.3.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCode()]
    internal sealed class Resources {
        
        private static global::System.Resources.ResourceManager _resourceManager;
        
        private static global::System.Globalization.CultureInfo _culture;
        
        static Resources() {
            _resourceManager =  new global::System.Resources.ResourceManager("Obrotro.Storefront.Sdk.Resources.Resources", typeof(Resources).Assembly);
        }
        
        private Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                return _resourceManager;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return _culture;
            }
            set {
                _culture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Success..
        /// </summary>
        public static string Success {
            get {
                return RawResources.Success;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The cluster is currently busy. Please wait a few seconds and retry your operation..
        /// </summary>
        public static string ClusterBusy {
            get {
                return RawResources.ClusterBusy;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not enqueue another task to the dispatcher..
        /// </summary>
        public static string CouldNotEnqueueAnotherTask {
            get {
                return RawResources.CouldNotEnqueueAnotherTask;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not communicate with the database. Either the database has not been configured, or an error occurred communicating with the database..
        /// </summary>
        public static string DatabaseErrorOccurred {
            get {
                return RawResources.DatabaseErrorOccurred;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Failed..
        /// </summary>
        public static string Failure {
            get {
                return RawResources.Failure;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The operation could not be added to the queue. Exception thrown in the background..
        /// </summary>
        public static string FailureToAddInvalidOperation {
            get {
                return RawResources.FailureToAddInvalidOperation;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Insufficient permissions..
        /// </summary>
        public static string InsufficientPermissions {
            get {
                return RawResources.InsufficientPermissions;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid or no farm data. The operation was not completed..
        /// </summary>
        public static string InvalidOrNoFarmData {
            get {
                return RawResources.InvalidOrNoFarmData;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Invalid or no StoreFront Url. The operation was not completed..
        /// </summary>
        public static string InvalidOrNoStorefrontUrl {
            get {
                return RawResources.InvalidOrNoStorefrontUrl;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No operation..
        /// </summary>
        public static string NoOperation {
            get {
                return RawResources.NoOperation;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No such cluster found, ClusterId: {0}.
        /// </summary>
        public static string NoSuchClusterFound(string clusterId) {
            return string.Format(Culture, RawResources.NoSuchClusterFound, clusterId);
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No suitable service could be found to carry out the request..
        /// </summary>
        public static string NoSuitableService {
            get {
                return RawResources.NoSuitableService;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The object, or one of its memebers, has already been disposed..
        /// </summary>
        public static string ObjectDisposed {
            get {
                return RawResources.ObjectDisposed;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Operation failed..
        /// </summary>
        public static string OperationFailed {
            get {
                return RawResources.OperationFailed;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Privilege Service Problem..
        /// </summary>
        public static string PrivilegeServiceProblem {
            get {
                return RawResources.PrivilegeServiceProblem;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Server is busy. Please wait a few seconds and retry your operation..
        /// </summary>
        public static string ServerBusy {
            get {
                return RawResources.ServerBusy;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Unknown database object..
        /// </summary>
        public static string UnknownDatabaseObject {
            get {
                return RawResources.UnknownDatabaseObject;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred creating the StoreFront cluster..
        /// </summary>
        public static string FailureBuildingCluster {
            get {
                return RawResources.FailureBuildingCluster;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred starting the server joining service..
        /// </summary>
        public static string FailureStartingJoiningService {
            get {
                return RawResources.FailureStartingJoiningService;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred beginning the join operation..
        /// </summary>
        public static string FailureStartingJoinOperation {
            get {
                return RawResources.FailureStartingJoinOperation;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred completing the join operation..
        /// </summary>
        public static string FailureCompletingJoinOperation {
            get {
                return RawResources.FailureCompletingJoinOperation;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred setting a terminating error by the task..
        /// </summary>
        public static string FailureSettingTaskTerminatingError {
            get {
                return RawResources.FailureSettingTaskTerminatingError;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred marking the operation as started..
        /// </summary>
        public static string FailureMarkingOperationStarted {
            get {
                return RawResources.FailureMarkingOperationStarted;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred marking the operation as complete..
        /// </summary>
        public static string FailureMarkingOperationComplete {
            get {
                return RawResources.FailureMarkingOperationComplete;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred cleaning the server configuration. The server settings for Receiver for Web might need to be modified..
        /// </summary>
        public static string FailureCleaningConfiguration {
            get {
                return RawResources.FailureCleaningConfiguration;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred attempting to propagate changes..
        /// </summary>
        public static string FailurePropagatingConfiguration {
            get {
                return RawResources.FailurePropagatingConfiguration;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred updating the configuration on this server..
        /// </summary>
        public static string FailureRemovingServer {
            get {
                return RawResources.FailureRemovingServer;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to An error occurred updating the cluster member address..
        /// </summary>
        public static string FailureSettingClusterAddress {
            get {
                return RawResources.FailureSettingClusterAddress;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Could not update the farm servers..
        /// </summary>
        public static string FailureUpdatingFarmServers {
            get {
                return RawResources.FailureUpdatingFarmServers;
            }
        }
        
        [System.CodeDom.Compiler.GeneratedCodeAttribute("Obrotro.DevTools.ResXFileCodeGenerator.ResXFileCodeGeneratorCore", "3.3.0.0")]
        [global::System.Diagnostics.DebuggerNonUserCode()]
        public sealed class RawResources {
            private RawResources() {
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Success..
            /// </summary>
            public static string Success {
                get {
                    return ResourceManager.GetString("Success", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to The cluster is currently busy. Please wait a few seconds and retry your operation..
            /// </summary>
            public static string ClusterBusy {
                get {
                    return ResourceManager.GetString("ClusterBusy", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Could not enqueue another task to the dispatcher..
            /// </summary>
            public static string CouldNotEnqueueAnotherTask {
                get {
                    return ResourceManager.GetString("CouldNotEnqueueAnotherTask", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Could not communicate with the database. Either the database has not been configured, or an error occurred communicating with the database..
            /// </summary>
            public static string DatabaseErrorOccurred {
                get {
                    return ResourceManager.GetString("DatabaseErrorOccurred", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Failed..
            /// </summary>
            public static string Failure {
                get {
                    return ResourceManager.GetString("Failure", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to The operation could not be added to the queue. Exception thrown in the background..
            /// </summary>
            public static string FailureToAddInvalidOperation {
                get {
                    return ResourceManager.GetString("FailureToAddInvalidOperation", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Insufficient permissions..
            /// </summary>
            public static string InsufficientPermissions {
                get {
                    return ResourceManager.GetString("InsufficientPermissions", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Invalid or no farm data. The operation was not completed..
            /// </summary>
            public static string InvalidOrNoFarmData {
                get {
                    return ResourceManager.GetString("InvalidOrNoFarmData", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Invalid or no StoreFront Url. The operation was not completed..
            /// </summary>
            public static string InvalidOrNoStorefrontUrl {
                get {
                    return ResourceManager.GetString("InvalidOrNoStorefrontUrl", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to No operation..
            /// </summary>
            public static string NoOperation {
                get {
                    return ResourceManager.GetString("NoOperation", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to No such cluster found, ClusterId: {0}.
            /// </summary>
            public static string NoSuchClusterFound {
                get {
                    return ResourceManager.GetString("NoSuchClusterFound", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to No suitable service could be found to carry out the request..
            /// </summary>
            public static string NoSuitableService {
                get {
                    return ResourceManager.GetString("NoSuitableService", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to The object, or one of its memebers, has already been disposed..
            /// </summary>
            public static string ObjectDisposed {
                get {
                    return ResourceManager.GetString("ObjectDisposed", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Operation failed..
            /// </summary>
            public static string OperationFailed {
                get {
                    return ResourceManager.GetString("OperationFailed", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Privilege Service Problem..
            /// </summary>
            public static string PrivilegeServiceProblem {
                get {
                    return ResourceManager.GetString("PrivilegeServiceProblem", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Server is busy. Please wait a few seconds and retry your operation..
            /// </summary>
            public static string ServerBusy {
                get {
                    return ResourceManager.GetString("ServerBusy", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Unknown database object..
            /// </summary>
            public static string UnknownDatabaseObject {
                get {
                    return ResourceManager.GetString("UnknownDatabaseObject", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred creating the StoreFront cluster..
            /// </summary>
            public static string FailureBuildingCluster {
                get {
                    return ResourceManager.GetString("FailureBuildingCluster", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred starting the server joining service..
            /// </summary>
            public static string FailureStartingJoiningService {
                get {
                    return ResourceManager.GetString("FailureStartingJoiningService", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred beginning the join operation..
            /// </summary>
            public static string FailureStartingJoinOperation {
                get {
                    return ResourceManager.GetString("FailureStartingJoinOperation", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred completing the join operation..
            /// </summary>
            public static string FailureCompletingJoinOperation {
                get {
                    return ResourceManager.GetString("FailureCompletingJoinOperation", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred setting a terminating error by the task..
            /// </summary>
            public static string FailureSettingTaskTerminatingError {
                get {
                    return ResourceManager.GetString("FailureSettingTaskTerminatingError", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred marking the operation as started..
            /// </summary>
            public static string FailureMarkingOperationStarted {
                get {
                    return ResourceManager.GetString("FailureMarkingOperationStarted", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred marking the operation as complete..
            /// </summary>
            public static string FailureMarkingOperationComplete {
                get {
                    return ResourceManager.GetString("FailureMarkingOperationComplete", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred cleaning the server configuration. The server settings for Receiver for Web might need to be modified..
            /// </summary>
            public static string FailureCleaningConfiguration {
                get {
                    return ResourceManager.GetString("FailureCleaningConfiguration", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred attempting to propagate changes..
            /// </summary>
            public static string FailurePropagatingConfiguration {
                get {
                    return ResourceManager.GetString("FailurePropagatingConfiguration", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred updating the configuration on this server..
            /// </summary>
            public static string FailureRemovingServer {
                get {
                    return ResourceManager.GetString("FailureRemovingServer", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to An error occurred updating the cluster member address..
            /// </summary>
            public static string FailureSettingClusterAddress {
                get {
                    return ResourceManager.GetString("FailureSettingClusterAddress", Culture);
                }
            }
            
            /// <summary>
            ///   Looks up a localized string similar to Could not update the farm servers..
            /// </summary>
            public static string FailureUpdatingFarmServers {
                get {
                    return ResourceManager.GetString("FailureUpdatingFarmServers", Culture);
                }
            }
        }
    }
}

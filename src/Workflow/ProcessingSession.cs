namespace Workflow {
    
    public partial class ProcessingSession : global::Workflow.Provider, global::System.IDisposable {
        
        private sealed class Loader<T>
            where T : class, global::IEntity, new() {
            
            public Loader() {
            }
        }
        
        private sealed class Saver<T>
            where T : class, global::IEntity, new() {
            
            public Saver() {
            }
        }
        
        private sealed partial class EntityPurger<T>
            where T : class, global::IEntity, new() {
            
            public EntityPurger() {
            }
            
            /// <summary>
            /// Deletes one row per loaded entity. An empty set does nothing. If one delete throws,
            /// earlier deletes stay applied.
            /// </summary>
            internal void DeleteAll() {
                foreach (T entity in this.entities) {
                    // Deletes by key, so the table is chosen by T.
                    this.session.Connection.Delete<T>(entity.GetKey());
                }
            }
        }
    }
}

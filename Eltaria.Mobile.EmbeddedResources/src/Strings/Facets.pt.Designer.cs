namespace Eltaria.Mobile.EmbeddedResources.Strings {
    using System;
    
    
    /// <summary>
    ///   Uma classe de recurso fortemente tipado, para pesquisar cadeias de caracteres localizadas, etc.
    /// </summary>
    // gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute ResGen novamente
    // com a opção /str ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class Facets_pt {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Facets_pt() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache usada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.Facets.pt", typeof(Facets_pt).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do thread atual para todas as
        ///   pesquisas de recursos usando esta classe de recurso fortemente tipado.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a External facebook&apos;s group exposes only the posts containing the tag [Eltaria].
        /// </summary>
        public static string ExternalFacetJoin {
            get {
                return ResourceManager.GetString("ExternalFacetJoin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Please reconnect to be able to access your content..
        /// </summary>
        public static string ExternalFacetReconnectTxt {
            get {
                return ResourceManager.GetString("ExternalFacetReconnectTxt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Categories.
        /// </summary>
        public static string FacetCategories {
            get {
                return ResourceManager.GetString("FacetCategories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Channels.
        /// </summary>
        public static string FacetChannels {
            get {
                return ResourceManager.GetString("FacetChannels", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a State.
        /// </summary>
        public static string FacetContentState {
            get {
                return ResourceManager.GetString("FacetContentState", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Type.
        /// </summary>
        public static string FacetContentType {
            get {
                return ResourceManager.GetString("FacetContentType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Display.
        /// </summary>
        public static string FacetDisplayType {
            get {
                return ResourceManager.GetString("FacetDisplayType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Target Network.
        /// </summary>
        public static string FacetTargetNetwork {
            get {
                return ResourceManager.GetString("FacetTargetNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Idea.
        /// </summary>
        public static string FilterIdea {
            get {
                return ResourceManager.GetString("FilterIdea", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Pesquisas.
        /// </summary>
        public static string FilterPolls {
            get {
                return ResourceManager.GetString("FilterPolls", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Mídias Sociais.
        /// </summary>
        public static string FilterSocialNetwork {
            get {
                return ResourceManager.GetString("FilterSocialNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Rascunho.
        /// </summary>
        public static string FilterStateDraft {
            get {
                return ResourceManager.GetString("FilterStateDraft", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Processando.
        /// </summary>
        public static string FilterStateProcessing {
            get {
                return ResourceManager.GetString("FilterStateProcessing", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Erro no processamento.
        /// </summary>
        public static string FilterStateProcessingError {
            get {
                return ResourceManager.GetString("FilterStateProcessingError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Publicado.
        /// </summary>
        public static string FilterStatePublished {
            get {
                return ResourceManager.GetString("FilterStatePublished", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Recusado.
        /// </summary>
        public static string FilterStateRefused {
            get {
                return ResourceManager.GetString("FilterStateRefused", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Agendado.
        /// </summary>
        public static string FilterStateScheduled {
            get {
                return ResourceManager.GetString("FilterStateScheduled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Esperando por validação.
        /// </summary>
        public static string FilterStateWaitingValidation {
            get {
                return ResourceManager.GetString("FilterStateWaitingValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Conteúdo Compartilhado.
        /// </summary>
        public static string FilterUgcLink {
            get {
                return ResourceManager.GetString("FilterUgcLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Conteúdo Criado.
        /// </summary>
        public static string FilterUgcWrite {
            get {
                return ResourceManager.GetString("FilterUgcWrite", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a =&gt;&quot;&quot;.
        /// </summary>
        public static string TxtResult {
            get {
                return ResourceManager.GetString("TxtResult", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Consulta uma cadeia de caracteres localizada semelhante a Resultados.
        /// </summary>
        public static string TxtResults {
            get {
                return ResourceManager.GetString("TxtResults", resourceCulture);
            }
        }
    }
}

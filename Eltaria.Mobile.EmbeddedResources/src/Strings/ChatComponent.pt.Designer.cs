namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   Uma classe de recurso de tipo de alta segurança, para pesquisar cadeias de caracteres localizadas etc.
    /// </summary>
    // Esta classe foi gerada automaticamente pela classe StronglyTypedResourceBuilder
    // através de uma ferramenta como ResGen ou Visual Studio.
    // Para adicionar ou remover um associado, edite o arquivo .ResX e execute novamente ResGen
    // com a opção /str, ou recrie o projeto do VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.Build.Tasks.StronglyTypedResourceBuilder", "15.1.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class ChatComponent_pt {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal ChatComponent_pt() {
        }
        
        /// <summary>
        ///   Retorna a instância de ResourceManager armazenada em cache utilizada por essa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.ChatComponent.pt", typeof(ChatComponent_pt).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Substitui a propriedade CurrentUICulture do 
        ///   thread atual para todas as pesquisas de recursos que utilizam essa
        ///   classe de recurso de tipo de alta segurança.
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
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Conversas.
        /// </summary>
        public static string ChatTitleLabel {
            get {
                return ResourceManager.GetString("ChatTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Adicionar contatos.
        /// </summary>
        public static string TxtAddMembersTitle {
            get {
                return ResourceManager.GetString("TxtAddMembersTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Tornou a usuario um administrador.
        /// </summary>
        public static string TxtAdminAddedLabel {
            get {
                return ResourceManager.GetString("TxtAdminAddedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Você removeu os direitos de administrador do usuario.
        /// </summary>
        public static string TxtAdminRemovedLabel {
            get {
                return ResourceManager.GetString("TxtAdminRemovedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Todos.
        /// </summary>
        public static string TxtAllReactionsFilterLabel {
            get {
                return ResourceManager.GetString("TxtAllReactionsFilterLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Compatilhar convite da sala.
        /// </summary>
        public static string TxtAndroidIntentChatShareLinkLabel {
            get {
                return ResourceManager.GetString("TxtAndroidIntentChatShareLinkLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Compatilhar convite da sala.
        /// </summary>
        public static string TxtAndroidIntentShareLinkLabel {
            get {
                return ResourceManager.GetString("TxtAndroidIntentShareLinkLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Imagem a ser respondida.
        /// </summary>
        public static string TxtAnswerImageHintLabel {
            get {
                return ResourceManager.GetString("TxtAnswerImageHintLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Respondendo para.
        /// </summary>
        public static string TxtAnswerToLabel {
            get {
                return ResourceManager.GetString("TxtAnswerToLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo de áudio não encontrado..
        /// </summary>
        public static string TxtAudioFileNotFoundError {
            get {
                return ResourceManager.GetString("TxtAudioFileNotFoundError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possivel reproduzir o áudio..
        /// </summary>
        public static string TxtAudioGenericError {
            get {
                return ResourceManager.GetString("TxtAudioGenericError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Grupos de conversa disponíveis.
        /// </summary>
        public static string TxtAvailableDiscussionGroupsLabel {
            get {
                return ResourceManager.GetString("TxtAvailableDiscussionGroupsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Cancelar.
        /// </summary>
        public static string TxtCancelDialogBtn {
            get {
                return ResourceManager.GetString("TxtCancelDialogBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mudar foto do grupo.
        /// </summary>
        public static string TxtChangeGroupImageDialogBtn {
            get {
                return ResourceManager.GetString("TxtChangeGroupImageDialogBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mudar nome do grupo.
        /// </summary>
        public static string TxtChangeGroupNameDialogBtn {
            get {
                return ResourceManager.GetString("TxtChangeGroupNameDialogBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mensagem removida pelo administrador da plataforma.
        /// </summary>
        public static string TxtChatMessageRemovedByPlatformAdminLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedByPlatformAdminLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mensagem removida pelo administrador da sala..
        /// </summary>
        public static string TxtChatMessageRemovedByRoomAdminLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedByRoomAdminLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a (Removido por  quem é administrador) Esta mensagem foi removida pelo usuario..
        /// </summary>
        public static string TxtChatMessageRemovedByUserAsAdmin {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedByUserAsAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mensagem removida pelo usuario.
        /// </summary>
        public static string TxtChatMessageRemovedByUserLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedByUserLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a (Removido por  quem é próprio usuario) Você removeu a mensagem.
        /// </summary>
        public static string TxtChatMessageRemovedHisMessageLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedHisMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Esta mensagem foi removida.
        /// </summary>
        public static string TxtChatMessageRemovedLabel {
            get {
                return ResourceManager.GetString("TxtChatMessageRemovedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível dessilenciar a sala.
        /// </summary>
        public static string TxtChatMuteRoomDisabledFailed {
            get {
                return ResourceManager.GetString("TxtChatMuteRoomDisabledFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sala desmutada.
        /// </summary>
        public static string TxtChatMuteRoomDisabledSuccess {
            get {
                return ResourceManager.GetString("TxtChatMuteRoomDisabledSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível mutar a sala.
        /// </summary>
        public static string TxtChatMuteRoomEnabledFailed {
            get {
                return ResourceManager.GetString("TxtChatMuteRoomEnabledFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sala mutada.
        /// </summary>
        public static string TxtChatMuteRoomEnabledSuccess {
            get {
                return ResourceManager.GetString("TxtChatMuteRoomEnabledSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Novas mensagens.
        /// </summary>
        public static string TxtChatNewMessageLabel {
            get {
                return ResourceManager.GetString("TxtChatNewMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível fixar a conversa.
        /// </summary>
        public static string TxtChatPinFailed {
            get {
                return ResourceManager.GetString("TxtChatPinFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Conversa fixada.
        /// </summary>
        public static string TxtChatPinSuccess {
            get {
                return ResourceManager.GetString("TxtChatPinSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Lidas.
        /// </summary>
        public static string TxtChatReadLabel {
            get {
                return ResourceManager.GetString("TxtChatReadLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível atualizar a imagem da sala..
        /// </summary>
        public static string TxtChatRoomImageUpdatedFailed {
            get {
                return ResourceManager.GetString("TxtChatRoomImageUpdatedFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Imagem da sala atualizada..
        /// </summary>
        public static string TxtChatRoomImageUpdatedSuccess {
            get {
                return ResourceManager.GetString("TxtChatRoomImageUpdatedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não houve sucesso ao tentar atualizar um nome da sala.
        /// </summary>
        public static string TxtChatRoomNameUpdatedFailed {
            get {
                return ResourceManager.GetString("TxtChatRoomNameUpdatedFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Nome da sala atualizado.
        /// </summary>
        public static string TxtChatRoomNameUpdatedSuccess {
            get {
                return ResourceManager.GetString("TxtChatRoomNameUpdatedSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a *.text.
        /// </summary>
        public static string TxtChatShareLinkExtensionSelector {
            get {
                return ResourceManager.GetString("TxtChatShareLinkExtensionSelector", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Enviar convite.
        /// </summary>
        public static string TxtChatShareLinkSendLabel {
            get {
                return ResourceManager.GetString("TxtChatShareLinkSendLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Convite enviado.
        /// </summary>
        public static string TxtChatShareLinkSentLabel {
            get {
                return ResourceManager.GetString("TxtChatShareLinkSentLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Convitar para a conversa.
        /// </summary>
        public static string TxtChatShareLinkTitle {
            get {
                return ResourceManager.GetString("TxtChatShareLinkTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Escreva uma mensagem de convite.
        /// </summary>
        public static string TxtChatShareLinkWriteMessageHintLabel {
            get {
                return ResourceManager.GetString("TxtChatShareLinkWriteMessageHintLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Enviar.
        /// </summary>
        public static string TxtChatShareSendingButtonLabel {
            get {
                return ResourceManager.GetString("TxtChatShareSendingButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível desfixar a conversa.
        /// </summary>
        public static string TxtChatUnpinFailed {
            get {
                return ResourceManager.GetString("TxtChatUnpinFailed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Conversa desfixada.
        /// </summary>
        public static string TxtChatUnpinSuccess {
            get {
                return ResourceManager.GetString("TxtChatUnpinSuccess", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não lidas.
        /// </summary>
        public static string TxtChatUnReadLabel {
            get {
                return ResourceManager.GetString("TxtChatUnReadLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ir para conversa.
        /// </summary>
        public static string TxtCommentMenuChatTo {
            get {
                return ResourceManager.GetString("TxtCommentMenuChatTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Conversas.
        /// </summary>
        public static string TxtConversationsLabel {
            get {
                return ResourceManager.GetString("TxtConversationsLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Copiar para área de transferência.
        /// </summary>
        public static string TxtCopyMessageLabel {
            get {
                return ResourceManager.GetString("TxtCopyMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Próximo.
        /// </summary>
        public static string TxtCreateChatRoomNextLabel {
            get {
                return ResourceManager.GetString("TxtCreateChatRoomNextLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Criar nova conversa.
        /// </summary>
        public static string TxtCreateGroupTitle {
            get {
                return ResourceManager.GetString("TxtCreateGroupTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Criar novo grupo.
        /// </summary>
        public static string TxtCreateNewGroupLabel {
            get {
                return ResourceManager.GetString("TxtCreateNewGroupLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Excluir.
        /// </summary>
        public static string TxtDeleteChooserBtn {
            get {
                return ResourceManager.GetString("TxtDeleteChooserBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Você tem certeza que você quer excluir a mensagem?.
        /// </summary>
        public static string TxtDeleteMessageConfirmLabel {
            get {
                return ResourceManager.GetString("TxtDeleteMessageConfirmLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Você tem certeza que você quer excluir {0} mensagens?.
        /// </summary>
        public static string TxtDeleteMessagesConfirmLabel {
            get {
                return ResourceManager.GetString("TxtDeleteMessagesConfirmLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Grupos de discussão.
        /// </summary>
        public static string TxtDiscussionGroupsTitle {
            get {
                return ResourceManager.GetString("TxtDiscussionGroupsTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Editar.
        /// </summary>
        public static string TxtEditBtn {
            get {
                return ResourceManager.GetString("TxtEditBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a  lhe convidou para a sala.
        /// </summary>
        public static string TxtEncryptedSomeoneInvitedYouLabel {
            get {
                return ResourceManager.GetString("TxtEncryptedSomeoneInvitedYouLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a  entrou na sala.
        /// </summary>
        public static string TxtEncryptedSomeoneJoinedLabel {
            get {
                return ResourceManager.GetString("TxtEncryptedSomeoneJoinedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a  convidou alguém para a sala.
        /// </summary>
        public static string TxtEncryptedYouInvitedSomeoneLabel {
            get {
                return ResourceManager.GetString("TxtEncryptedYouInvitedSomeoneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a  entrou na sala.
        /// </summary>
        public static string TxtEncryptedYouJoinedLabel {
            get {
                return ResourceManager.GetString("TxtEncryptedYouJoinedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O arquivo escolhido excede o tamanho especificado..
        /// </summary>
        public static string TxtErrorFileSizeMessage {
            get {
                return ResourceManager.GetString("TxtErrorFileSizeMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O arquivo escolhido não foi suportado..
        /// </summary>
        public static string TxtErrorFileTypeNotSupportedMessage {
            get {
                return ResourceManager.GetString("TxtErrorFileTypeNotSupportedMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Arquivo.
        /// </summary>
        public static string TxtFilesChooserBtn {
            get {
                return ResourceManager.GetString("TxtFilesChooserBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Concluído.
        /// </summary>
        public static string TxtGifButtonDone {
            get {
                return ResourceManager.GetString("TxtGifButtonDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sem gifs correspondentes.
        /// </summary>
        public static string TxtGifSearchNoMatchesLabel {
            get {
                return ResourceManager.GetString("TxtGifSearchNoMatchesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Giphy.
        /// </summary>
        public static string TxtGiphyChooserBtn {
            get {
                return ResourceManager.GetString("TxtGiphyChooserBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ir para o perfil público.
        /// </summary>
        public static string TxtGoToPublicProfileBtn {
            get {
                return ResourceManager.GetString("TxtGoToPublicProfileBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Cancelar.
        /// </summary>
        public static string TxtGroupNameCancelLabel {
            get {
                return ResourceManager.GetString("TxtGroupNameCancelLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Redefinir.
        /// </summary>
        public static string TxtGroupNameResetLabel {
            get {
                return ResourceManager.GetString("TxtGroupNameResetLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Adicionar nome ao grupo.
        /// </summary>
        public static string TxtGroupNameTitle {
            get {
                return ResourceManager.GetString("TxtGroupNameTitle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Adicionar.
        /// </summary>
        public static string TxtGroupNameValidateLabel {
            get {
                return ResourceManager.GetString("TxtGroupNameValidateLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ocultar mensagem do sistema.
        /// </summary>
        public static string TxtHideSystemMessagesLabel {
            get {
                return ResourceManager.GetString("TxtHideSystemMessagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O hitórico foi removido pelo seu próprio autor.
        /// </summary>
        public static string TxtHistoryRemovedLabel {
            get {
                return ResourceManager.GetString("TxtHistoryRemovedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ecreva uma mensagem.
        /// </summary>
        public static string TxtInputTextHintLabel {
            get {
                return ResourceManager.GetString("TxtInputTextHintLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Está sala é criptografada.
        /// </summary>
        public static string TxtIsEncryptedLabel {
            get {
                return ResourceManager.GetString("TxtIsEncryptedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Entrar no grupo.
        /// </summary>
        public static string TxtJoinGroupBtn {
            get {
                return ResourceManager.GetString("TxtJoinGroupBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Entrar em grupo.
        /// </summary>
        public static string TxtJoinGroupsBtn {
            get {
                return ResourceManager.GetString("TxtJoinGroupsBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Última atividade.
        /// </summary>
        public static string TxtLastActivityLabel {
            get {
                return ResourceManager.GetString("TxtLastActivityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sair do grupo.
        /// </summary>
        public static string TxtLeaveChatGroupBtn {
            get {
                return ResourceManager.GetString("TxtLeaveChatGroupBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sair do grupo.
        /// </summary>
        public static string TxtLeaveGroupBtn {
            get {
                return ResourceManager.GetString("TxtLeaveGroupBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Você tem certeza que deseja sair do grupo?.
        /// </summary>
        public static string TxtLeaveRoomDialogLabel {
            get {
                return ResourceManager.GetString("TxtLeaveRoomDialogLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não.
        /// </summary>
        public static string TxtLeaveRoomDialogNoBtn {
            get {
                return ResourceManager.GetString("TxtLeaveRoomDialogNoBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Sim.
        /// </summary>
        public static string TxtLeaveRoomDialogYesBtn {
            get {
                return ResourceManager.GetString("TxtLeaveRoomDialogYesBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Pressione uma mensagem para editar ou excluir.
        /// </summary>
        public static string TxtLongPressHelpLabel {
            get {
                return ResourceManager.GetString("TxtLongPressHelpLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Tornar usuario administrador.
        /// </summary>
        public static string TxtMakeUserAdminBtn {
            get {
                return ResourceManager.GetString("TxtMakeUserAdminBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Participantes.
        /// </summary>
        public static string TxtMembersLabel {
            get {
                return ResourceManager.GetString("TxtMembersLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Mensagem copiada.
        /// </summary>
        public static string TxtMessageCopiedLabel {
            get {
                return ResourceManager.GetString("TxtMessageCopiedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Detalhes da mensagem.
        /// </summary>
        public static string TxtMessageDetailLabel {
            get {
                return ResourceManager.GetString("TxtMessageDetailLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Não foi possível enviar sua mensagem. Tente novamente!.
        /// </summary>
        public static string TxtMessageSendingFailedLabel {
            get {
                return ResourceManager.GetString("TxtMessageSendingFailedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Silenciar chat.
        /// </summary>
        public static string TxtMuteChatBtn {
            get {
                return ResourceManager.GetString("TxtMuteChatBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a No momento não existem conversas disponíveis, aguarde a chegada de novos convites de conversa. Outra alternativa é adicionar alguém para conversar..
        /// </summary>
        public static string TxtNoDialogLabel {
            get {
                return ResourceManager.GetString("TxtNoDialogLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ainda não existem mensagens neste chat.
        /// </summary>
        public static string TxtNoMessagesLabel {
            get {
                return ResourceManager.GetString("TxtNoMessagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Outro.
        /// </summary>
        public static string TxtOtherActions {
            get {
                return ResourceManager.GetString("TxtOtherActions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Fixar conversa.
        /// </summary>
        public static string TxtPinRoom {
            get {
                return ResourceManager.GetString("TxtPinRoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Reações.
        /// </summary>
        public static string TxtReactionsTitleLabel {
            get {
                return ResourceManager.GetString("TxtReactionsTitleLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Excluir.
        /// </summary>
        public static string TxtRemoveMessageLabel {
            get {
                return ResourceManager.GetString("TxtRemoveMessageLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Bloquear usuario.
        /// </summary>
        public static string TxtRemoveUserBtn {
            get {
                return ResourceManager.GetString("TxtRemoveUserBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Responder.
        /// </summary>
        public static string TxtReplyButtonLabel {
            get {
                return ResourceManager.GetString("TxtReplyButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Respondendo.
        /// </summary>
        public static string TxtReplyingToSomeoneLabel {
            get {
                return ResourceManager.GetString("TxtReplyingToSomeoneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Remover direitos de administrador.
        /// </summary>
        public static string TxtRevokeUserAdminRightsBtn {
            get {
                return ResourceManager.GetString("TxtRevokeUserAdminRightsBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a A sala foi criada pelo usuario.
        /// </summary>
        public static string TxtRoomCreatedByLabel {
            get {
                return ResourceManager.GetString("TxtRoomCreatedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a A imagem do grupo foi alterada.
        /// </summary>
        public static string TxtRoomPictureChangedLabel {
            get {
                return ResourceManager.GetString("TxtRoomPictureChangedLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a O nome da sala foi alterado pelo usuario.
        /// </summary>
        public static string TxtRoomRenamedByLabel {
            get {
                return ResourceManager.GetString("TxtRoomRenamedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Configurações.
        /// </summary>
        public static string TxtRoomSettings {
            get {
                return ResourceManager.GetString("TxtRoomSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Buscar GIF.
        /// </summary>
        public static string TxtSearchGifHint {
            get {
                return ResourceManager.GetString("TxtSearchGifHint", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Convites recentes.
        /// </summary>
        public static string TxtShareLinkRecentDialogLabel {
            get {
                return ResourceManager.GetString("TxtShareLinkRecentDialogLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Compartilhar convite.
        /// </summary>
        public static string TxtShareLinkUserslabel {
            get {
                return ResourceManager.GetString("TxtShareLinkUserslabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Exibir mensagem do sistema.
        /// </summary>
        public static string TxtShowSystemMessagesLabel {
            get {
                return ResourceManager.GetString("TxtShowSystemMessagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a  respondeu para .
        /// </summary>
        public static string TxtSomeoneAnsweredToSomeoneLabel {
            get {
                return ResourceManager.GetString("TxtSomeoneAnsweredToSomeoneLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a respondeu sua mensagem.
        /// </summary>
        public static string TxtSomeoneAnsweredYouLabel {
            get {
                return ResourceManager.GetString("TxtSomeoneAnsweredYouLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a está digitando.
        /// </summary>
        public static string TxtSomeoneIsTypingLabel {
            get {
                return ResourceManager.GetString("TxtSomeoneIsTypingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Três ou mais estão digitando.
        /// </summary>
        public static string TxtThreeOrMoreAreTypingLabel {
            get {
                return ResourceManager.GetString("TxtThreeOrMoreAreTypingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Hoje.
        /// </summary>
        public static string TxtTodayLabel {
            get {
                return ResourceManager.GetString("TxtTodayLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Duas pessoas estão digitando.
        /// </summary>
        public static string TxtTwoPeopleAreTypingLabel {
            get {
                return ResourceManager.GetString("TxtTwoPeopleAreTypingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Essa atualização do chat não é suportada.
        /// </summary>
        public static string TxtUnhandledMessage {
            get {
                return ResourceManager.GetString("TxtUnhandledMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Desilenciar chat.
        /// </summary>
        public static string TxtUnMuteChatBtn {
            get {
                return ResourceManager.GetString("TxtUnMuteChatBtn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Desfixar sala.
        /// </summary>
        public static string TxtUnpinRoom {
            get {
                return ResourceManager.GetString("TxtUnpinRoom", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Você tem mensagens não lidas.
        /// </summary>
        public static string TxtUnreadMessagesLabel {
            get {
                return ResourceManager.GetString("TxtUnreadMessagesLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Usuario foi convidado por.
        /// </summary>
        public static string TxtUserInvitedByLabel {
            get {
                return ResourceManager.GetString("TxtUserInvitedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Administrador.
        /// </summary>
        public static string TxtUserIsAdmin {
            get {
                return ResourceManager.GetString("TxtUserIsAdmin", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Pessoa entrou no chat.
        /// </summary>
        public static string TxtUserJoinedRoomLabel {
            get {
                return ResourceManager.GetString("TxtUserJoinedRoomLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Usuario foi bloqueado por.
        /// </summary>
        public static string TxtUserKickedByLabel {
            get {
                return ResourceManager.GetString("TxtUserKickedByLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Pessoa saiu do chat.
        /// </summary>
        public static string TxtUserLeftRoomLabel {
            get {
                return ResourceManager.GetString("TxtUserLeftRoomLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Aguardando...
        /// </summary>
        public static string TxtWaitingLabel {
            get {
                return ResourceManager.GetString("TxtWaitingLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Ontem.
        /// </summary>
        public static string TxtYesterdayLabel {
            get {
                return ResourceManager.GetString("TxtYesterdayLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Pesquisa uma cadeia de caracteres localizada semelhante a Você respondeu .
        /// </summary>
        public static string TxtYouAnsweredToSomeoneLabel {
            get {
                return ResourceManager.GetString("TxtYouAnsweredToSomeoneLabel", resourceCulture);
            }
        }
    }
}

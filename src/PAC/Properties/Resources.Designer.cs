namespace PAC.Properties
{
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal class Resources
    {

        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;

        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources()
        {
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("PAC.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }

        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture
        {
            get
            {
                return resourceCulture;
            }
            set
            {
                resourceCulture = value;
            }
        }

        internal static string AboutForm_axes4Link
        {
            get
            {
                return ResourceManager.GetString("AboutForm_axes4Link", resourceCulture);
            }
        }

        internal static string AboutForm_MoreInformationLink
        {
            get
            {
                return ResourceManager.GetString("AboutForm_MoreInformationLink", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotGeneral
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotGeneral", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotLink
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotLink", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotWidgetButton
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotWidgetButton", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotWidgetCheckbox
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotWidgetCheckbox", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotWidgetDropdown
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotWidgetDropdown", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotWidgetListbox
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotWidgetListbox", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotWidgetRadiobutton
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotWidgetRadiobutton", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotWidgetSignature
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotWidgetSignature", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage AnnotWidgetTextbox
        {
            get
            {
                object obj = ResourceManager.GetObject("AnnotWidgetTextbox", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string Application_UnhandledException
        {
            get
            {
                return ResourceManager.GetString("Application_UnhandledException", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage arrow_circle2
        {
            get
            {
                object obj = ResourceManager.GetObject("arrow_circle2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage evteto_horizontal_gray
        {
            get
            {
                object obj = ResourceManager.GetObject("evteto-horizontal.gray", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage chart_column3
        {
            get
            {
                object obj = ResourceManager.GetObject("chart-column3", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage check_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("check-disabled", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage check_disabled_on_grey
        {
            get
            {
                object obj = ResourceManager.GetObject("check-disabled-on-grey", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage check_on_grey
        {
            get
            {
                object obj = ResourceManager.GetObject("check-on-grey", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage check2
        {
            get
            {
                object obj = ResourceManager.GetObject("check2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage clipboard_check_edit
        {
            get
            {
                object obj = ResourceManager.GetObject("clipboard-check-edit", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage clipboard_checks1
        {
            get
            {
                object obj = ResourceManager.GetObject("clipboard-checks1", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string CopyDXMenuItemCaption
        {
            get
            {
                return ResourceManager.GetString("CopyDXMenuItemCaption", resourceCulture);
            }
        }

        internal static string CouldnTOpenPDFReportNNExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("CouldnTOpenPDFReportNNExceptionMessage", resourceCulture);
            }
        }

        internal static string CouldnTSavePDFReportNNExceptionMessage
        {
            get
            {
                return ResourceManager.GetString("CouldnTSavePDFReportNNExceptionMessage", resourceCulture);
            }
        }

        internal static string CreatePreview_CreatePreview_Loading____
        {
            get
            {
                return ResourceManager.GetString("CreatePreview_CreatePreview_Loading____", resourceCulture);
            }
        }

        internal static string CreatePreview_CreatePreview_Please_Wait
        {
            get
            {
                return ResourceManager.GetString("CreatePreview_CreatePreview_Please_Wait", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage delete_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("delete-disabled", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage delete1
        {
            get
            {
                object obj = ResourceManager.GetObject("delete1", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage document_empty
        {
            get
            {
                object obj = ResourceManager.GetObject("document-empty", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage document_filled
        {
            get
            {
                object obj = ResourceManager.GetObject("document-filled", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage elements_tree4
        {
            get
            {
                object obj = ResourceManager.GetObject("elements-tree4", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage Error
        {
            get
            {
                object obj = ResourceManager.GetObject("Error", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string ErrorForm_CheckTerminated_Message
        {
            get
            {
                return ResourceManager.GetString("ErrorForm_CheckTerminated_Message", resourceCulture);
            }
        }

        internal static string ErrorForm_CheckTerminated_Title
        {
            get
            {
                return ResourceManager.GetString("ErrorForm_CheckTerminated_Title", resourceCulture);
            }
        }

        internal static byte[] exception
        {
            get
            {
                object obj = ResourceManager.GetObject("exception", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string ExecutionContext_CheckCompleted_All_automatically_checkable_PDF_UA_requirements_are_met_
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_All_automatically_checkable_PDF_UA_requirem" +
                        "ents_are_met_", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_Failed
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_Failed", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_It_s_possible_that_some_PDF_UA_requirements_aren_t_met_
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_It_s_possible_that_some_PDF_UA_requirements_" +
                        "aren_t_met_", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_Passed
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_Passed", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_Quality_Failed
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_Quality_Failed", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_Quality_Passed
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_Quality_Passed", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_Quality_Warned
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_Quality_Warned", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_This_PDF_file_is_not_PDF_UA_compliant_
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_This_PDF_file_is_not_PDF_UA_compliant_", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_Warned
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_Warned", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_WCAG2_Failed
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_WCAG2_Failed", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_WCAG2_Passed
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_WCAG2_Passed", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckCompleted_WCAG2_Warned
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckCompleted_WCAG2_Warned", resourceCulture);
            }
        }

        internal static string ExecutionContext_CheckTerminated
        {
            get
            {
                return ResourceManager.GetString("ExecutionContext_CheckTerminated", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage eye
        {
            get
            {
                object obj = ResourceManager.GetObject("eye", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string FileDoesNotExist
        {
            get
            {
                return ResourceManager.GetString("FileDoesNotExist", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage folder_document
        {
            get
            {
                object obj = ResourceManager.GetObject("folder-document", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage font
        {
            get
            {
                object obj = ResourceManager.GetObject("font", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage Globe
        {
            get
            {
                object obj = ResourceManager.GetObject("Globe", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string HelpToolTipPDFUA
        {
            get
            {
                return ResourceManager.GetString("HelpToolTipPDFUA", resourceCulture);
            }
        }

        internal static string HelpToolTipQuality
        {
            get
            {
                return ResourceManager.GetString("HelpToolTipQuality", resourceCulture);
            }
        }

        internal static string HelpToolTipWCAG
        {
            get
            {
                return ResourceManager.GetString("HelpToolTipWCAG", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage information
        {
            get
            {
                object obj = ResourceManager.GetObject("information", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string LicenseCreditUrl
        {
            get
            {
                return ResourceManager.GetString("LicenseCreditUrl", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage magnifying_glass
        {
            get
            {
                object obj = ResourceManager.GetObject("magnifying-glass", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string MainForm_buttonPdfReport_Click_Error
        {
            get
            {
                return ResourceManager.GetString("MainForm_buttonPdfReport_Click_Error", resourceCulture);
            }
        }

        internal static string MainForm_buttonStructuralView_Click_Parsing_Error
        {
            get
            {
                return ResourceManager.GetString("MainForm_buttonStructuralView_Click_Parsing_Error", resourceCulture);
            }
        }

        internal static string MainForm_buttonStructuralView_Click_PDF_not_parsable_
        {
            get
            {
                return ResourceManager.GetString("MainForm_buttonStructuralView_Click_PDF_not_parsable_", resourceCulture);
            }
        }

        internal static string MainForm_DirectoryNull
        {
            get
            {
                return ResourceManager.GetString("MainForm_DirectoryNull", resourceCulture);
            }
        }

        internal static string MainForm_Error
        {
            get
            {
                return ResourceManager.GetString("MainForm_Error", resourceCulture);
            }
        }

        internal static string MainForm_ErrorHtmlMessage_H1
        {
            get
            {
                return ResourceManager.GetString("MainForm_ErrorHtmlMessage_H1", resourceCulture);
            }
        }

        internal static string MainForm_ErrorHtmlMessage_P
        {
            get
            {
                return ResourceManager.GetString("MainForm_ErrorHtmlMessage_P", resourceCulture);
            }
        }

        internal static string MainForm_LoadLogos_Logo_file_not_found_
        {
            get
            {
                return ResourceManager.GetString("MainForm_LoadLogos_Logo_file_not_found_", resourceCulture);
            }
        }

        internal static string MainForm_OpenDocument_
        {
            get
            {
                return ResourceManager.GetString("MainForm_OpenDocument_", resourceCulture);
            }
        }

        internal static string MainForm_OpenDocument_CheckRunnerException
        {
            get
            {
                return ResourceManager.GetString("MainForm_OpenDocument_CheckRunnerException", resourceCulture);
            }
        }

        internal static string MainForm_OpenDocument_Corrupted_PDF_document
        {
            get
            {
                return ResourceManager.GetString("MainForm_OpenDocument_Corrupted_PDF_document", resourceCulture);
            }
        }

        internal static string MainForm_OpenDocument_Unexpected_error___0_
        {
            get
            {
                return ResourceManager.GetString("MainForm_OpenDocument_Unexpected_error___0_", resourceCulture);
            }
        }

        internal static string MainForm_ReadLanguage__no_language_
        {
            get
            {
                return ResourceManager.GetString("MainForm_ReadLanguage__no_language_", resourceCulture);
            }
        }

        internal static string MainForm_ReadRecords_Logo_file_corrupt_
        {
            get
            {
                return ResourceManager.GetString("MainForm_ReadRecords_Logo_file_corrupt_", resourceCulture);
            }
        }

        internal static string MainForm_ReadTagsCount__no_tags_
        {
            get
            {
                return ResourceManager.GetString("MainForm_ReadTagsCount__no_tags_", resourceCulture);
            }
        }

        internal static string MainForm_ReadTitle__no_title_
        {
            get
            {
                return ResourceManager.GetString("MainForm_ReadTitle__no_title_", resourceCulture);
            }
        }

        internal static string MainForm_ResetSumary_Content
        {
            get
            {
                return ResourceManager.GetString("MainForm_ResetSumary_Content", resourceCulture);
            }
        }

        internal static string MainForm_ResetSumary_Fonts
        {
            get
            {
                return ResourceManager.GetString("MainForm_ResetSumary_Fonts", resourceCulture);
            }
        }

        internal static string MainForm_WebView2InstallationFailed_Text
        {
            get
            {
                return ResourceManager.GetString("MainForm_WebView2InstallationFailed_Text", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage MarkedContent
        {
            get
            {
                object obj = ResourceManager.GetObject("MarkedContent", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage navigate_down1
        {
            get
            {
                object obj = ResourceManager.GetObject("navigate-down1", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage navigate_up1
        {
            get
            {
                object obj = ResourceManager.GetObject("navigate-up1", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage PAC_logo
        {
            get
            {
                object obj = ResourceManager.GetObject("PAC-logo", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static byte[] PAC_report_PDF_UA_2023
        {
            get
            {
                object obj = ResourceManager.GetObject("PAC-report_PDF_UA-2023", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] PAC_report_WCAG_2023
        {
            get
            {
                object obj = ResourceManager.GetObject("PAC-report_WCAG-2023", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage program_error
        {
            get
            {
                object obj = ResourceManager.GetObject("program-error", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage question_icon
        {
            get
            {
                object obj = ResourceManager.GetObject("question-icon", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage registry
        {
            get
            {
                object obj = ResourceManager.GetObject("registry", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static byte[] report_template_de
        {
            get
            {
                object obj = ResourceManager.GetObject("report_template_de", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static byte[] report_template_en
        {
            get
            {
                object obj = ResourceManager.GetObject("report_template_en", resourceCulture);
                return ((byte[])(obj));
            }
        }

        internal static string ScreenReaderPreview_SoftHyphenTooltip
        {
            get
            {
                return ResourceManager.GetString("ScreenReaderPreview.SoftHyphenTooltip", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage ShapeFormXObject
        {
            get
            {
                object obj = ResourceManager.GetObject("ShapeFormXObject", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage ShapeImage
        {
            get
            {
                object obj = ResourceManager.GetObject("ShapeImage", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage ShapePath
        {
            get
            {
                object obj = ResourceManager.GetObject("ShapePath", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage ShapeText
        {
            get
            {
                object obj = ResourceManager.GetObject("ShapeText", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage sign_forbidden
        {
            get
            {
                object obj = ResourceManager.GetObject("sign-forbidden", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage sign_forbidden_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("sign-forbidden-disabled", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage sign_forbidden_disabled_on_grey
        {
            get
            {
                object obj = ResourceManager.GetObject("sign-forbidden-disabled-on-grey", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage sign_warning_disabled
        {
            get
            {
                object obj = ResourceManager.GetObject("sign-warning-disabled", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage sign_warning_disabled_on_grey
        {
            get
            {
                object obj = ResourceManager.GetObject("sign-warning-disabled-on-grey", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage sign_warning_on_grey
        {
            get
            {
                object obj = ResourceManager.GetObject("sign-warning-on-grey", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage sign_warning1
        {
            get
            {
                object obj = ResourceManager.GetObject("sign-warning1", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string Statistics_CountFormFields_Button
        {
            get
            {
                return ResourceManager.GetString("Statistics_CountFormFields_Button", resourceCulture);
            }
        }

        internal static string Statistics_CountFormFields_Check_Box
        {
            get
            {
                return ResourceManager.GetString("Statistics_CountFormFields_Check_Box", resourceCulture);
            }
        }

        internal static string Statistics_CountFormFields_Combo_Box
        {
            get
            {
                return ResourceManager.GetString("Statistics_CountFormFields_Combo_Box", resourceCulture);
            }
        }

        internal static string Statistics_CountFormFields_List_Box
        {
            get
            {
                return ResourceManager.GetString("Statistics_CountFormFields_List_Box", resourceCulture);
            }
        }

        internal static string Statistics_CountFormFields_Radio_Button
        {
            get
            {
                return ResourceManager.GetString("Statistics_CountFormFields_Radio_Button", resourceCulture);
            }
        }

        internal static string Statistics_CountFormFields_Signature_Field
        {
            get
            {
                return ResourceManager.GetString("Statistics_CountFormFields_Signature_Field", resourceCulture);
            }
        }

        internal static string Statistics_CountFormFields_Text_Field
        {
            get
            {
                return ResourceManager.GetString("Statistics_CountFormFields_Text_Field", resourceCulture);
            }
        }

        internal static string Statistics_InitAnnotations_Annotations
        {
            get
            {
                return ResourceManager.GetString("Statistics_InitAnnotations_Annotations", resourceCulture);
            }
        }

        internal static string Statistics_InitFormfields_Form_Fields
        {
            get
            {
                return ResourceManager.GetString("Statistics_InitFormfields_Form_Fields", resourceCulture);
            }
        }

        internal static string Statistics_InitStructureElements_Structure_Elements
        {
            get
            {
                return ResourceManager.GetString("Statistics_InitStructureElements_Structure_Elements", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructAnnotation
        {
            get
            {
                object obj = ResourceManager.GetObject("StructAnnotation", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructArt
        {
            get
            {
                object obj = ResourceManager.GetObject("StructArt", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructBibEntry
        {
            get
            {
                object obj = ResourceManager.GetObject("StructBibEntry", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructBlockQuote
        {
            get
            {
                object obj = ResourceManager.GetObject("StructBlockQuote", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructCaption
        {
            get
            {
                object obj = ResourceManager.GetObject("StructCaption", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructCode
        {
            get
            {
                object obj = ResourceManager.GetObject("StructCode", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructDiv
        {
            get
            {
                object obj = ResourceManager.GetObject("StructDiv", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructDocument
        {
            get
            {
                object obj = ResourceManager.GetObject("StructDocument", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructError
        {
            get
            {
                object obj = ResourceManager.GetObject("StructError", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructFigure
        {
            get
            {
                object obj = ResourceManager.GetObject("StructFigure", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructForm
        {
            get
            {
                object obj = ResourceManager.GetObject("StructForm", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructFormula
        {
            get
            {
                object obj = ResourceManager.GetObject("StructFormula", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructH
        {
            get
            {
                object obj = ResourceManager.GetObject("StructH", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructH1
        {
            get
            {
                object obj = ResourceManager.GetObject("StructH1", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructH2
        {
            get
            {
                object obj = ResourceManager.GetObject("StructH2", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructH3
        {
            get
            {
                object obj = ResourceManager.GetObject("StructH3", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructH4
        {
            get
            {
                object obj = ResourceManager.GetObject("StructH4", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructH5
        {
            get
            {
                object obj = ResourceManager.GetObject("StructH5", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructH6
        {
            get
            {
                object obj = ResourceManager.GetObject("StructH6", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructIndex
        {
            get
            {
                object obj = ResourceManager.GetObject("StructIndex", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructL
        {
            get
            {
                object obj = ResourceManager.GetObject("StructL", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructLbl
        {
            get
            {
                object obj = ResourceManager.GetObject("StructLbl", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructLBody
        {
            get
            {
                object obj = ResourceManager.GetObject("StructLBody", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructLI
        {
            get
            {
                object obj = ResourceManager.GetObject("StructLI", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructLink
        {
            get
            {
                object obj = ResourceManager.GetObject("StructLink", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructNonStruct
        {
            get
            {
                object obj = ResourceManager.GetObject("StructNonStruct", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructNote
        {
            get
            {
                object obj = ResourceManager.GetObject("StructNote", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructP
        {
            get
            {
                object obj = ResourceManager.GetObject("StructP", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructPart
        {
            get
            {
                object obj = ResourceManager.GetObject("StructPart", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructPrivate
        {
            get
            {
                object obj = ResourceManager.GetObject("StructPrivate", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructQuote
        {
            get
            {
                object obj = ResourceManager.GetObject("StructQuote", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructRB
        {
            get
            {
                object obj = ResourceManager.GetObject("StructRB", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructReference
        {
            get
            {
                object obj = ResourceManager.GetObject("StructReference", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructRP
        {
            get
            {
                object obj = ResourceManager.GetObject("StructRP", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructRT
        {
            get
            {
                object obj = ResourceManager.GetObject("StructRT", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructRuby
        {
            get
            {
                object obj = ResourceManager.GetObject("StructRuby", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructSect
        {
            get
            {
                object obj = ResourceManager.GetObject("StructSect", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructSpan
        {
            get
            {
                object obj = ResourceManager.GetObject("StructSpan", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTable
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTable", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTBody
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTBody", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTD
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTD", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTFoot
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTFoot", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTH
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTH", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTHead
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTHead", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTOC
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTOC", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTOCI
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTOCI", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructTR
        {
            get
            {
                object obj = ResourceManager.GetObject("StructTR", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string StructuralView_AddAnnotationProperties_AlternateFieldNameTU
        {
            get
            {
                return ResourceManager.GetString("StructuralView_AddAnnotationProperties_AlternateFieldNameTU", resourceCulture);
            }
        }

        internal static string StructuralView_AddAttributes_Attributes
        {
            get
            {
                return ResourceManager.GetString("StructuralView_AddAttributes_Attributes", resourceCulture);
            }
        }

        internal static string StructuralView_AddAttributes_Checked
        {
            get
            {
                return ResourceManager.GetString("StructuralView_AddAttributes_Checked", resourceCulture);
            }
        }

        internal static string StructuralView_AddAttributes_Desc
        {
            get
            {
                return ResourceManager.GetString("StructuralView_AddAttributes_Desc", resourceCulture);
            }
        }

        internal static string StructuralView_AddMarkedContentproperties_Actual_Text
        {
            get
            {
                return ResourceManager.GetString("StructuralView_AddMarkedContentproperties_Actual_Text", resourceCulture);
            }
        }

        internal static string StructuralView_AddMarkedContentproperties_Alternate_Text
        {
            get
            {
                return ResourceManager.GetString("StructuralView_AddMarkedContentproperties_Alternate_Text", resourceCulture);
            }
        }

        internal static string StructuralView_AddMarkedContentproperties_Expansion_Text
        {
            get
            {
                return ResourceManager.GetString("StructuralView_AddMarkedContentproperties_Expansion_Text", resourceCulture);
            }
        }

        internal static string StructuralView_AddMarkedContentproperties_Language
        {
            get
            {
                return ResourceManager.GetString("StructuralView_AddMarkedContentproperties_Language", resourceCulture);
            }
        }

        internal static string StructuralView_backgroundWorker1_DoWork_Page_
        {
            get
            {
                return ResourceManager.GetString("StructuralView_backgroundWorker1_DoWork_Page_", resourceCulture);
            }
        }

        internal static string StructuralView_UpdateProperties_General
        {
            get
            {
                return ResourceManager.GetString("StructuralView_UpdateProperties_General", resourceCulture);
            }
        }

        internal static string StructuralView_UpdateProperties_Role
        {
            get
            {
                return ResourceManager.GetString("StructuralView_UpdateProperties_Role", resourceCulture);
            }
        }

        internal static string StructuralView_UpdateProperties_Title
        {
            get
            {
                return ResourceManager.GetString("StructuralView_UpdateProperties_Title", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructWarichu
        {
            get
            {
                object obj = ResourceManager.GetObject("StructWarichu", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructWP
        {
            get
            {
                object obj = ResourceManager.GetObject("StructWP", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage StructWT
        {
            get
            {
                object obj = ResourceManager.GetObject("StructWT", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string SummaryErrors
        {
            get
            {
                return ResourceManager.GetString("SummaryErrors", resourceCulture);
            }
        }

        internal static string SummaryNoTags
        {
            get
            {
                return ResourceManager.GetString("SummaryNoTags", resourceCulture);
            }
        }

        internal static string SummaryParseErrors
        {
            get
            {
                return ResourceManager.GetString("SummaryParseErrors", resourceCulture);
            }
        }

        internal static string SummaryPassed
        {
            get
            {
                return ResourceManager.GetString("SummaryPassed", resourceCulture);
            }
        }

        internal static string SummaryWarnings
        {
            get
            {
                return ResourceManager.GetString("SummaryWarnings", resourceCulture);
            }
        }

        internal static DevExpress.Utils.Svg.SvgImage tag
        {
            get
            {
                object obj = ResourceManager.GetObject("tag", resourceCulture);
                return ((DevExpress.Utils.Svg.SvgImage)(obj));
            }
        }

        internal static string Template_Creator
        {
            get
            {
                return ResourceManager.GetString("Template_Creator", resourceCulture);
            }
        }

        internal static string Template_Document_Preview_Alt_Text
        {
            get
            {
                return ResourceManager.GetString("Template_Document_Preview_Alt_Text", resourceCulture);
            }
        }

        internal static string Template_H1_PAC_Test_Report
        {
            get
            {
                return ResourceManager.GetString("Template_H1_PAC_Test_Report", resourceCulture);
            }
        }

        internal static string Template_H1_PAC_Test_Report_Outline_Prefix
        {
            get
            {
                return ResourceManager.GetString("Template_H1_PAC_Test_Report_Outline_Prefix", resourceCulture);
            }
        }

        internal static string Template_H2_About_PAC
        {
            get
            {
                return ResourceManager.GetString("Template_H2_About_PAC", resourceCulture);
            }
        }

        internal static string Template_H2_Document
        {
            get
            {
                return ResourceManager.GetString("Template_H2_Document", resourceCulture);
            }
        }

        internal static string Template_H2_Result
        {
            get
            {
                return ResourceManager.GetString("Template_H2_Result", resourceCulture);
            }
        }

        internal static string Template_Language
        {
            get
            {
                return ResourceManager.GetString("Template_Language", resourceCulture);
            }
        }

        internal static string Template_Lbl_Date_Time
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Date_Time", resourceCulture);
            }
        }

        internal static string Template_Lbl_Filename
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Filename", resourceCulture);
            }
        }

        internal static string Template_Lbl_Language
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Language", resourceCulture);
            }
        }

        internal static string Template_Lbl_OS
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_OS", resourceCulture);
            }
        }

        internal static string Template_Lbl_Pages
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Pages", resourceCulture);
            }
        }

        internal static string Template_Lbl_Size
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Size", resourceCulture);
            }
        }

        internal static string Template_Lbl_Standard
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Standard", resourceCulture);
            }
        }

        internal static string Template_Lbl_Tags
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Tags", resourceCulture);
            }
        }

        internal static string Template_Lbl_Title
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Title", resourceCulture);
            }
        }

        internal static string Template_Lbl_Version
        {
            get
            {
                return ResourceManager.GetString("Template_Lbl_Version", resourceCulture);
            }
        }

        internal static string Template_Producer
        {
            get
            {
                return ResourceManager.GetString("Template_Producer", resourceCulture);
            }
        }

        internal static string Template_TH_Adaptable
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Adaptable", resourceCulture);
            }
        }

        internal static string Template_TH_Alternative_Descriptions
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Alternative_Descriptions", resourceCulture);
            }
        }

        internal static string Template_TH_Basic_Requirements
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Basic_Requirements", resourceCulture);
            }
        }

        internal static string Template_TH_Checkpoint
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Checkpoint", resourceCulture);
            }
        }

        internal static string Template_TH_Compatible
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Compatible", resourceCulture);
            }
        }

        internal static string Template_TH_Content
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Content", resourceCulture);
            }
        }

        internal static string Template_TH_Distinguishable
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Distinguishable", resourceCulture);
            }
        }

        internal static string Template_TH_Document_Settings
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Document_Settings", resourceCulture);
            }
        }

        internal static string Template_TH_Embedded_Files
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Embedded_Files", resourceCulture);
            }
        }

        internal static string Template_TH_Enough_Time
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Enough_Time", resourceCulture);
            }
        }

        internal static string Template_TH_Failed
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Failed", resourceCulture);
            }
        }

        internal static string Template_TH_Fonts
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Fonts", resourceCulture);
            }
        }

        internal static string Template_TH_Input_Assistance
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Input_Assistance", resourceCulture);
            }
        }

        internal static string Template_TH_Input_Modalities
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Input_Modalities", resourceCulture);
            }
        }

        internal static string Template_TH_Keyboard_Accessible
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Keyboard_Accessible", resourceCulture);
            }
        }

        internal static string Template_TH_Logical_Structure
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Logical_Structure", resourceCulture);
            }
        }

        internal static string Template_TH_Metadata
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Metadata", resourceCulture);
            }
        }

        internal static string Template_TH_Metadata_And_Settings
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Metadata_And_Settings", resourceCulture);
            }
        }

        internal static string Template_TH_Natural_Language
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Natural_Language", resourceCulture);
            }
        }

        internal static string Template_TH_Navigable
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Navigable", resourceCulture);
            }
        }

        internal static string Template_TH_Operable
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Operable", resourceCulture);
            }
        }

        internal static string Template_TH_Passed
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Passed", resourceCulture);
            }
        }

        internal static string Template_TH_PDF_Syntax
        {
            get
            {
                return ResourceManager.GetString("Template_TH_PDF_Syntax", resourceCulture);
            }
        }

        internal static string Template_TH_Perceivable
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Perceivable", resourceCulture);
            }
        }

        internal static string Template_TH_Predictable
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Predictable", resourceCulture);
            }
        }

        internal static string Template_TH_Readable
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Readable", resourceCulture);
            }
        }

        internal static string Template_TH_Robust
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Robust", resourceCulture);
            }
        }

        internal static string Template_TH_Role_Mapping
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Role_Mapping", resourceCulture);
            }
        }

        internal static string Template_TH_Seizures_And_Physical_Reactions
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Seizures_And_Physical_Reactions", resourceCulture);
            }
        }

        internal static string Template_TH_Structure_Elements
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Structure_Elements", resourceCulture);
            }
        }

        internal static string Template_TH_Structure_Tree
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Structure_Tree", resourceCulture);
            }
        }

        internal static string Template_TH_Text_Alternatives
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Text_Alternatives", resourceCulture);
            }
        }

        internal static string Template_TH_Time_Based_Media
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Time_Based_Media", resourceCulture);
            }
        }

        internal static string Template_TH_Understandable
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Understandable", resourceCulture);
            }
        }

        internal static string Template_TH_Warned
        {
            get
            {
                return ResourceManager.GetString("Template_TH_Warned", resourceCulture);
            }
        }

        internal static string UnsupportedStandardCaption
        {
            get
            {
                return ResourceManager.GetString("UnsupportedStandardCaption", resourceCulture);
            }
        }

        internal static string UnsupportedStandardFormatMessage
        {
            get
            {
                return ResourceManager.GetString("UnsupportedStandardFormatMessage", resourceCulture);
            }
        }

        internal static string WindowCaptionPreview
        {
            get
            {
                return ResourceManager.GetString("WindowCaptionPreview", resourceCulture);
            }
        }

        internal static string WindowCaptionReport
        {
            get
            {
                return ResourceManager.GetString("WindowCaptionReport", resourceCulture);
            }
        }

        internal static string WindowCaptionStatistics
        {
            get
            {
                return ResourceManager.GetString("WindowCaptionStatistics", resourceCulture);
            }
        }

        internal static string WindowCaptionStructuralView
        {
            get
            {
                return ResourceManager.GetString("WindowCaptionStructuralView", resourceCulture);
            }
        }
    }
}

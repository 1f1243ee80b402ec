/*
 * Builds the source text of a small console program, in C# or VB.NET, that drives a
 * PresentationConverter to convert a presentation, save slide thumbnails or scan it for external
 * resources. A public entry point picks the CodeDom provider and calls Generate, which stores the
 * request in fields and runs fixed steps. AddHeader writes the import lines straight to a memory
 * stream and creates the class, a static Main and the try/catch whose try block every later helper
 * appends to. The later steps add event wiring, the open call, settings, the chosen operation and
 * the close call, in the order the generated program will run them. EndCodeGeneration renders the
 * class tree after the header, returns the text and closes the stream, so an instance serves one
 * run at a time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.CodeDom;
using System.CodeDom.Compiler;
using IxteNor.CodeBuilder.SourceGenerators;
using Microsoft.CSharp;
using Microsoft.VisualBasic;

namespace IxteNor.CodeBuilder
{
    public  class NETSourceGenerator
    {
        /// <summary>
        /// Only whether this is empty matters. A non-empty value lets SetupParameters emit the
        /// keys_file setting as a method call; the path itself is never written into the generated
        /// code.
        /// </summary>
        public string KeyboardSettingsFile
        {
            get 
            {
                return _keyboardSettingsFile; 
            }
            set 
            { 
                _keyboardSettingsFile = value; 
            }
        }

        /// <summary>
        /// Starts as "", so SetupParameters treats the keyboard settings file as unset until a
        /// value is assigned.
        /// </summary>
        private string _keyboardSettingsFile = "";

        /// <summary>
        /// The options object is built once and reused by every run; the "C" bracing style puts
        /// each opening brace on its own line.
        /// </summary>
        public NETSourceGenerator()
        {
           _codeOptions = new CodeGeneratorOptions();
           _codeOptions.BracingStyle = "C";
        }

        /// <summary>
        /// Selects C# output and hands the shared work to Generate. The returned text is empty if
        /// rendering failed (see EndCodeGeneration).
        /// </summary>
        public string GenerateCSharp(
            Dictionary<KeyName, ConversionKey> keys
            , string source
            , string dest
            , ProcessType processType
            , Mode mode
            , int slidesCount
            , bool eventHandling
            , string plugins)
        {
            _language = LanguageEnum.CSharp;
            _codeProvider = new CSharpCodeProvider();
            _codeGenerator = _codeProvider.CreateGenerator(_codeStreamWriter);
            return Generate(keys, source, dest, processType, mode, slidesCount, eventHandling, plugins);
        }

        /// <summary>
        /// Same as GenerateCSharp but with the Visual Basic provider, whose output is an Imports
        /// header followed by a bare class with no namespace block.
        /// </summary>
        public string GenerateVBNet(
            Dictionary<KeyName, ConversionKey> keys
            , string source
            , string dest
            , ProcessType processType
            , Mode mode
            , int slidesCount
            , bool eventHandling
            , string plugins)
        {
            _language = LanguageEnum.VBNet;
            _codeProvider = new VBCodeProvider();
            _codeGenerator = _codeProvider.CreateGenerator(_codeStreamWriter);
            return Generate(keys, source, dest, processType, mode, slidesCount, eventHandling, plugins);
        }

        /// <summary>
        /// The step order matters. AddHeader must run before any helper that touches
        /// _tryCatchStatement or _classConverter, since it creates both. Statements land in the try
        /// block in call order, so handlers are attached before OpenPresentation and
        /// Presentation.Close comes last.
        /// </summary>
        private string Generate(
            Dictionary<KeyName, ConversionKey> keys
            , string source
            , string dest
            , ProcessType processType
            , Mode mode
            , int slidesCount
            , bool eventHandling
            , string plugins)
        {
            _processType = processType;
            _outputMode = mode;
            _keys = keys;
            _slidesCount = slidesCount;
            _pluginsList = plugins;
            BeginCodeGeneration();
            AddHeader();

            // Event wiring is only emitted for conversions; scans and thumbnail runs never get
            // handlers, even when eventHandling is true.
            if (eventHandling && processType == ProcessType.Conversion)
            {
                SubcribeForEvents();
                AddBlankLine();
            }
            AddPresentationOpening(source);
            AddBlankLine();
            SetupParameters();
            AddGenerationProcess(dest);
            AddBlankLine();
            AddPresentationClosing();

            return EndCodeGeneration();
        }

        /// <summary>
        /// A fresh stream and writer are made per run. EndCodeGeneration closes them, so every run
        /// must go through that method.
        /// </summary>
        private void BeginCodeGeneration()
        {
            _codeStream = new MemoryStream();
            _codeStreamWriter = new StreamWriter(_codeStream);
        }

        /// <summary>
        /// C# renders the whole namespace, while VB renders only the class, after the header text
        /// AddHeader already wrote to the same stream. Any exception thrown while rendering is
        /// swallowed, leaving source as "", and the writer and stream are closed either way.
        /// </summary>
        private string EndCodeGeneration()
        {
            string source = "";
            try
            {
                if (_language == LanguageEnum.CSharp)
                {
                    _codeGenerator.GenerateCodeFromNamespace(_codeNamespace, _codeStreamWriter, _codeOptions);
                    _codeStreamWriter.Flush();
                    source = StringFromStream(_codeStream);
                    // Delegate creation uses CodeThisReferenceExpression, so CodeDom writes
                    // "this.Handler". All the generated members are static, so "this." is removed
                    // where a delegate names a handler, leaving string literals as they are.
                    source = source.Replace("(this." + Constants.Source.CONVERTER + "_", "(" + Constants.Source.CONVERTER + "_");
                }
                else if (_language == LanguageEnum.VBNet)
                {
                    _codeGenerator.GenerateCodeFromType(
                        _classConverter, _codeStreamWriter, _codeOptions);
                    _codeStreamWriter.Flush();
                    source = StringFromStream(_codeStream);
                    // Same as the C# branch: "Me." comes from the this-reference in the delegate
                    // creation, and the handlers are Shared, so it is stripped after AddressOf.
                    source = source.Replace("AddressOf Me." + Constants.Source.CONVERTER + "_", "AddressOf " + Constants.Source.CONVERTER + "_");
                }
            } 
            catch{}
            finally
            {
                // Closing the writer also closes the memory stream beneath it, so the second Close
                // has no further effect.
                _codeStreamWriter.Close();
                _codeStream.Close();
            }
            return source;
        }

        /// <summary>
        /// An empty snippet statement prints as an empty line inside the try block. It groups the
        /// generated statements visually and adds nothing to the program's behavior.
        /// </summary>
        private void AddBlankLine()
        {
            _tryCatchStatement.TryStatements.Add(new CodeSnippetStatement());
        }

        /// <summary>
        /// Runs first in each generation. It writes the import lines, then builds the class
        /// skeleton that all later steps fill. Errors while writing imports are ignored, so the
        /// class is still built.
        /// </summary>
        private void AddHeader()
        {
            try
            {
                if (_language == LanguageEnum.CSharp)
                {
                    _codeGenerator.GenerateCodeFromCompileUnit(
                        new CodeSnippetCompileUnit("using System;"), _codeStreamWriter, _codeOptions);

                    _codeGenerator.GenerateCodeFromCompileUnit(
                        new CodeSnippetCompileUnit("using System.Collections.Generic;"), _codeStreamWriter, _codeOptions);

                    _codeGenerator.GenerateCodeFromCompileUnit(
                        new CodeSnippetCompileUnit("using System.Text;"), _codeStreamWriter, _codeOptions);

                    _codeGenerator.GenerateCodeFromCompileUnit(
                        new CodeSnippetCompileUnit("using ixteNor;"), _codeStreamWriter, _codeOptions);

                    // A whitespace-only snippet that separates the imports from the type
                    // EndCodeGeneration writes after them.
                    _codeGenerator.GenerateCodeFromCompileUnit(
                        new CodeSnippetCompileUnit("    "), _codeStreamWriter, _codeOptions);
                }
                else if (_language == LanguageEnum.VBNet)
                {
                    _codeGenerator.GenerateCodeFromCompileUnit(
                        new CodeSnippetCompileUnit("Imports ixteNor"), _codeStreamWriter, _codeOptions);

                    _codeGenerator.GenerateCodeFromCompileUnit(
                        new CodeSnippetCompileUnit("    "), _codeStreamWriter, _codeOptions);
                }
            }
            catch{}

            // The namespace and class names come from constants. C# output places the class inside
            // this namespace, while the VB branch of EndCodeGeneration renders only the class.
            _codeNamespace = new CodeNamespace(Constants.Source.NAMESPACE_NAME);
            _classConverter = new CodeTypeDeclaration();
            _classConverter.Name = Constants.Source.CLASS_NAME;
            _classConverter.IsClass = true;
            _classConverter.TypeAttributes = TypeAttributes.Public;
            _codeNamespace.Types.Add(_classConverter);

            CodeMemberMethod mainMethod = new CodeMemberMethod();
            mainMethod.Attributes = MemberAttributes.Static;
            mainMethod.Name = "Main";
            mainMethod.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference("String[]"), "args"));
            _classConverter.Members.Add(mainMethod);

            // The converter variable is declared before the try, outside it, so the catch clause
            // can still read its LastErrorDescription.
            CodeStatement converterDeclaration = new CodeVariableDeclarationStatement("PresentationConverter", 
                Constants.Source.CONVERTER, new CodeObjectCreateExpression("PresentationConverter"));
            mainMethod.Statements.Add(converterDeclaration);
            _tryCatchStatement = new CodeTryCatchFinallyStatement();
            mainMethod.Statements.Add(_tryCatchStatement);
            // The catch clause binds no variable. It reports only the converter's own error text,
            // not the exception object.
            CodeCatchClause catchClause = new CodeCatchClause(null, new CodeTypeReference("Exception"));
            _tryCatchStatement.CatchClauses.Add(catchClause);

            // A dotted string in CodeVariableReferenceExpression is printed as it stands. That
            // yields a member access on the converter variable without building a property
            // reference chain; later helpers use the same device for nested paths and enum
            // members.
            CodeBinaryOperatorExpression concat = new CodeBinaryOperatorExpression(
                new CodePrimitiveExpression(Lng.ERROR + " "),
                CodeBinaryOperatorType.Add, 
                new CodeVariableReferenceExpression(Constants.Source.CONVERTER + ".LastErrorDescription"));
            CodeMethodInvokeExpression method =
                new CodeMethodInvokeExpression(null, Constants.Source.PRINT_METHOD, concat);
            catchClause.Statements.Add(method);

            // The print helper wraps Console.Out.WriteLine, so the catch clause and every event
            // handler report through one static method named by PRINT_METHOD.
            CodeMemberMethod printMethod = new CodeMemberMethod();
            printMethod.Attributes = MemberAttributes.Static | MemberAttributes.Private | MemberAttributes.Final;
            printMethod.Name = Constants.Source.PRINT_METHOD;
            printMethod.Parameters.Add(new CodeParameterDeclarationExpression(new CodeTypeReference("String"), "message"));
            _classConverter.Members.Add(printMethod);
            printMethod.Statements.Add(
                new CodeMethodInvokeExpression(null, 
                "Console.Out.WriteLine",
                new CodeVariableReferenceExpression("message")));
        }

        /// <summary>
        /// The source path goes in as a string literal, so CodeDom quotes and escapes it for the
        /// target language.
        /// </summary>
        private void AddPresentationOpening(string source)
        {
            CodeMethodInvokeExpression codeMethod = new CodeMethodInvokeExpression(
                new CodeVariableReferenceExpression(Constants.Source.CONVERTER),
                "OpenPresentation", 
                new CodePrimitiveExpression(source));
            _tryCatchStatement.TryStatements.Add(codeMethod);
        }

        /// <summary>
        /// Emits twelve attach statements in six groups separated by blank lines, then the twelve
        /// static handler methods. Each handler name is the converter variable name plus "_" plus
        /// the event name. That is the prefix EndCodeGeneration relies on to strip the "this." or
        /// "Me." qualifier. Each handler's parameter list has to match the delegate type named in
        /// its attach call.
        /// </summary>
        private void SubcribeForEvents()
        {
            string startConvertation = Constants.Source.CONVERTER + "_OnStartConversion";
            string finishConvertation = Constants.Source.CONVERTER + "_OnFinishConversion";
            string startProcessingData = Constants.Source.CONVERTER + "_OnStartProcessingData";
            string finishProcessingData = Constants.Source.CONVERTER + "_OnFinishProcessingData";
            string startSwfWriting = Constants.Source.CONVERTER + "_OnStartSwfWriting";
            string finishSwfWriting = Constants.Source.CONVERTER + "_OnFinishSwfWriting";
            string slideItemProgressChanged = Constants.Source.CONVERTER + "_OnSlideItemProgressChanged";
            string slideProgressChanged = Constants.Source.CONVERTER + "_OnSlideProgressChanged";
            string startProcessingVideo = Constants.Source.CONVERTER + "_OnStartProcessingVideo";
            string videoProcessingProgressChanged = Constants.Source.CONVERTER + "_OnVideoProgressChanged";
            string finishProcessingVideo = Constants.Source.CONVERTER + "_OnFinishProcessingVideo";
            string onIdle = Constants.Source.CONVERTER + "_OnIdle";

            AddEventHandler("OnStartConversion", "_ixteNorEvents_OnStartConversionEventHandler", startConvertation);
            AddEventHandler("OnFinishConversion", "_ixteNorEvents_OnFinishConversionEventHandler", finishConvertation);
            AddBlankLine();
            AddEventHandler("OnStartProcessingData", "_ixteNorEvents_OnStartProcessingDataEventHandler", startProcessingData);
            AddEventHandler("OnFinishProcessingData", "_ixteNorEvents_OnFinishProcessingDataEventHandler", finishProcessingData);
            AddBlankLine();
            AddEventHandler("OnStartSwfWriting", "_ixteNorEvents_OnStartSwfWritingEventHandler", startSwfWriting);
            AddEventHandler("OnFinishSwfWriting", "_ixteNorEvents_OnFinishSwfWritingEventHandler", finishSwfWriting);
            AddBlankLine();
            AddEventHandler("OnSlideItemProgressChanged", "_ixteNorEvents_OnSlideItemProgressChangedEventHandler", slideItemProgressChanged);
            AddEventHandler("OnSlideProgressChanged", "_ixteNorEvents_OnSlideProgressChangedEventHandler", slideProgressChanged);
            AddBlankLine();
            AddEventHandler("OnStartProcessingVideo", "_ixteNorEvents_OnStartProcessingVideoEventHandler", startProcessingVideo);
            AddEventHandler("OnVideoProgressChanged", "_ixteNorEvents_OnVideoProgressChangedEventHandler", videoProcessingProgressChanged);
            AddEventHandler("OnFinishProcessingVideo", "_ixteNorEvents_OnFinishProcessingVideoEventHandler", finishProcessingVideo);
            AddBlankLine();
            AddEventHandler("OnIdle", "_ixteNorEvents_OnIdleEventHandler", onIdle);


            // The start handler accepts the conversion mode but prints only a fixed status text.
            CreateEventHandlerMethod(startConvertation, 
                new CodeParameterDeclarationExpression[] {
                    new CodeParameterDeclarationExpression(new CodeTypeReference("ConversionMode"), "cm") },
                new CodeStatement[] {
                    InvokePrintMessageStatement(new CodePrimitiveExpression(Lng.Status.CONVERSION_STARTED)) });

            CreateEventHandlerMethod(finishConvertation, null,
                new CodeStatement[] {
                    InvokePrintMessageStatement(new CodePrimitiveExpression(Lng.Status.CONVERSION_FINISHED)) });

            CreateEventHandlerMethod(startProcessingData, null,
                new CodeStatement[] {
                    InvokePrintMessageStatement(new CodePrimitiveExpression(Lng.Status.DATA_PROCESSING_STARTED)) });

            CreateEventHandlerMethod(finishProcessingData, null,
                new CodeStatement[] {
                    InvokePrintMessageStatement(new CodePrimitiveExpression(Lng.Status.DATA_PROCESSING_FINISHED)) });

            CreateEventHandlerMethod(startSwfWriting,
                new CodeParameterDeclarationExpression[] {
                    new CodeParameterDeclarationExpression(new CodeTypeReference("String"), "fileName") },
                new CodeStatement[] {
                    InvokePrintMessageStatement(new CodePrimitiveExpression(Lng.Status.SWF_WRITING_STARTED)) });

            CreateEventHandlerMethod(finishSwfWriting, null,
                new CodeStatement[] {
                    InvokePrintMessageStatement(new CodePrimitiveExpression(Lng.Status.SWF_WRITING_FINISHED)) });

            // One is added to the index before printing. For example, slideItemIndex 0 with
            // totalSlideItems 12 prints "Processing slide item 1 / 12".
            CreateEventHandlerMethod(slideItemProgressChanged,
                new CodeParameterDeclarationExpression[] {
                    new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(int)), "slideItemIndex"),
                    new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(int)), "totalSlideItems") },
                new CodeStatement[] {
                    InvokePrintMessageStatement(
                        new CodeMethodInvokeExpression(null, "String.Format",
                            new CodePrimitiveExpression("Processing slide item {0} / {1}"),
                                new CodeBinaryOperatorExpression(
                                    new CodeVariableReferenceExpression("slideItemIndex"),
                                    CodeBinaryOperatorType.Add,
                                    new CodePrimitiveExpression(1)), 
                                    new CodeVariableReferenceExpression("totalSlideItems"))) });

            // Same as the slide item handler: slideIndex 4 with totalSlides 10 prints "Processing
            // slide 5 / 10".
            CreateEventHandlerMethod(slideProgressChanged,
                new CodeParameterDeclarationExpression[] {
                    new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(int)), "slideIndex"),
                    new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(int)), "totalSlides") },
                new CodeStatement[] {
                    InvokePrintMessageStatement(
                        new CodeMethodInvokeExpression(null, "String.Format",
                            new CodePrimitiveExpression("Processing slide {0} / {1}"),
                                new CodeBinaryOperatorExpression(
                                    new CodeVariableReferenceExpression("slideIndex"),
                                    CodeBinaryOperatorType.Add,
                                    new CodePrimitiveExpression(1)), 
                                    new CodeVariableReferenceExpression("totalSlides"))) });

            CreateEventHandlerMethod(startProcessingVideo, null,
                new CodeStatement[] {
                    InvokePrintMessageStatement(new CodePrimitiveExpression(Lng.Status.VIDEO_PROCESSING_STARTED)) });

            // progress is multiplied by 100 before formatting, so a value of 0.25 prints "Video
            // processing progress 25%".
            CreateEventHandlerMethod(videoProcessingProgressChanged,
                new CodeParameterDeclarationExpression[] {
                    new CodeParameterDeclarationExpression(new CodeTypeReference(typeof(double)), "progress") },
                new CodeStatement[] {
                    InvokePrintMessageStatement(
                        new CodeMethodInvokeExpression(null, "String.Format",
                            new CodePrimitiveExpression("Video processing progress {0}%"),
                            new CodeBinaryOperatorExpression(
                                new CodeVariableReferenceExpression("progress"),
                                CodeBinaryOperatorType.Multiply,
                                new CodePrimitiveExpression(100)))) });

            CreateEventHandlerMethod(finishProcessingVideo, null,
                new CodeStatement[] {
                    InvokePrintMessageStatement(new CodePrimitiveExpression(Lng.Status.VIDEO_PROCESSING_FINISHED)) });

            // The idle handler must exist because its delegate is attached above, but its body
            // holds only a comment.
            CreateEventHandlerMethod(onIdle, null,
                new CodeStatement[] {
                    new CodeCommentStatement("Do nothing here") });
        }

        /// <summary>
        /// Wraps the print call as a statement, so it can sit in the statement arrays passed to
        /// CreateEventHandlerMethod.
        /// </summary>
        private CodeStatement InvokePrintMessageStatement(CodeExpression expression)
        {
            return new CodeExpressionStatement(new CodeMethodInvokeExpression(null, Constants.Source.PRINT_METHOD,
                expression));
        }

        /// <summary>
        /// Builds an attach of a new delegate of the named type pointing at this.&lt;handler&gt;
        /// (AddressOf Me.&lt;handler&gt; in VB). That this-reference is what EndCodeGeneration
        /// later removes, since the handlers are static.
        /// </summary>
        private void AddEventHandler(string eventName, string eventHandlerName, string eventHandlerMethod)
        {
            CodeDelegateCreateExpression eventHandler = new CodeDelegateCreateExpression(
                new CodeTypeReference(eventHandlerName),
                new CodeThisReferenceExpression(), eventHandlerMethod);

            CodeAttachEventStatement attach = new CodeAttachEventStatement(
                new CodeVariableReferenceExpression(Constants.Source.CONVERTER), eventName, eventHandler);
            _tryCatchStatement.TryStatements.Add(attach);
        }

        /// <summary>
        /// A null array adds no parameters or no statements, giving an empty signature or an empty
        /// body.
        /// </summary>
        private void CreateEventHandlerMethod(string name, 
            CodeParameterDeclarationExpression[] parameters, CodeStatement[] statements)
        {
            CodeMemberMethod method = new CodeMemberMethod();
            method.Attributes = MemberAttributes.Static | MemberAttributes.Private | MemberAttributes.Final;
            method.Name = name;
            if (parameters != null)
            {
                for (int i = 0; i < parameters.Length; i++)
                {
                    method.Parameters.Add(parameters[i]);
                }
            }

            if (statements != null)
            {
                for (int i = 0; i < statements.Length; i++)
                {
                    method.Statements.Add(statements[i]);
                }
            }

            _classConverter.Members.Add(method);
        }

        /// <summary>
        /// Emits one setting statement per key that is set (not default), targets .NET output,
        /// belongs to the conversion and is not core_plugins. Plugins come from _pluginsList below
        /// instead. Scan and thumbnail runs pass neither filter, so this step writes nothing for
        /// them. Statements follow the dictionary's enumeration order.
        /// </summary>
        private void SetupParameters()
        {
            bool parameterAdded = false;

            foreach (KeyValuePair<KeyName, ConversionKey> pair in _keys)
            {
                if (!pair.Value.IsDefault 
                    && (pair.Value.SourceTarget & Source.NetSource) == Source.NetSource 
                    && _processType == ProcessType.Conversion && pair.Value.KeyOwner == KeyOwner.Conversion && pair.Key != KeyName.core_plugins)
                {
                    // keys_file becomes a method call only when a keyboard settings file is set;
                    // the call is named by the key's PropertyName and passed the key's Value.
                    // Otherwise the key falls through to the plain assignment in the else branch.
                    if (pair.Key == KeyName.keys_file && _keyboardSettingsFile != "")
                    {
                        CodeMethodInvokeExpression loadKeyboardSettings = new CodeMethodInvokeExpression(
                        new CodeVariableReferenceExpression(Constants.Source.CONVERTER), pair.Value.PropertyName,
                        new CodePrimitiveExpression(pair.Value.Value));
                        _tryCatchStatement.TryStatements.Add(loadKeyboardSettings);
                    }
                    else if (pair.Key == KeyName.start_time || pair.Key == KeyName.end_time)
                    {
                        ParametersAddDateTimeKey(pair.Value);
                    }
                    else
                    {
                        ParametersAddKey(pair.Value);
                    }
                    // Set for every key that passes the filter, even if the helper swallowed an
                    // error and emitted nothing.
                    parameterAdded = true;
                }
            }

            if (_processType == ProcessType.Conversion)
            {
                // The list is parsed from the raw plugins string on each run. Each parsed entry
                // yields one AddBuiltInPlugin call on the converter's core plugin collection.
                PluginsList plugins = new PluginsList();
                plugins.Reset();
                
                plugins.ParsePluginsList(_pluginsList);

                for (int i = 0; i < plugins.Plugins.Count; i++)
                {
                    string pluginValue = "";
                    // Each connector plugin maps to its SDK enum member, which is emitted as a
                    // name reference.
                    if (plugins.Plugins[i] == Constants.BuiltInPlugins.JS_PLUGIN)
                    {
                        pluginValue = "BuiltInPluginType.JAVASCRIPT_CONNECTOR";
                    }
                    else if (plugins.Plugins[i] == Constants.BuiltInPlugins.AS3_PLUGIN)
                    {
                        pluginValue = "BuiltInPluginType.ACTIONSCRIPT3_CONNECTOR";
                    }
                    // The dotted method path and the enum member name are both printed as written,
                    // through the same variable-reference device used elsewhere.
                    CodeMethodInvokeExpression addPlugin = new CodeMethodInvokeExpression(
                    new CodeVariableReferenceExpression(Constants.Source.CONVERTER), "Settings.Playback.Player.CorePlugins.AddBuiltInPlugin",
                    new CodeVariableReferenceExpression(pluginValue));

                    _tryCatchStatement.TryStatements.Add(addPlugin);

                    parameterAdded = true;
                }
            }
            
            // The trailing blank line separating settings from the generation call is added only
            // when something was emitted.
            if (parameterAdded)
            {
                AddBlankLine();
            }
        }

        /// <summary>
        /// Scan and thumbnail runs return early with their own statements; only conversions reach
        /// the mode switch. _keys must hold skin and range here, or the indexer throws
        /// KeyNotFoundException out of Generate.
        /// </summary>
        private void AddGenerationProcess(string dest)
        {
            if (_processType == ProcessType.Scan)
            {
                ScanPresentation();
                return;
            }

            if (_processType == ProcessType.Thumbnails)
            {
                GenerateThumbnails(dest);
                return;
            }
            
            // Get skinName or set it to "" by default
            string skinName = !_keys[KeyName.skin].IsDefault ? (string)_keys[KeyName.skin].OriginalValue : "";
            string methodName = "";
            // Standalone slides ignore the skin key and always use Constants.Strings.SLIDE. Solid
            // and Compound pass the user's skin or "". For example, Compound with a set skin emits
            // GenerateCompoundPresentation(dest, <skin>, <range or "">).
            switch (_outputMode)
            {
            case Mode.Solid:
                methodName = "GenerateSolidPresentation";
                break;
            case Mode.Compound:
                methodName = "GenerateCompoundPresentation";
                break;
            case Mode.Standalone:
                methodName = "GenerateStandaloneSlides";
                skinName = Constants.Strings.SLIDE;
                break;
            }
            InvokeGenerateMethod(dest, methodName, skinName);
        }

        /// <summary>
        /// An unset thumb_range saves every slide in one call. A set range emits one SaveImage call
        /// per listed slide.
        /// </summary>
        private void GenerateThumbnails(string dest)
        {
            if (_keys[KeyName.thumb_range].IsDefault)
            {
                // Range not set
                GenerateThumbnailsSaveAll(dest);
            }
            else
            {
                // Range is set
                GenerateThumbnailsRange(dest);
            }
        }

        /// <summary>
        /// The range text is parsed against the slide count. If ParseRange returns false, nothing
        /// is emitted for the thumbnails.
        /// </summary>
        private void GenerateThumbnailsRange(string dest)
        {
            SlidesRange range = new SlidesRange();
            range.Reset();
            if (range.ParseRange(_keys[KeyName.thumb_range].OriginalValue.ToString(), _slidesCount))
            {
                for (int i = 0; i < range.SlideNumbers.Count; i++)
                {
                    // The file name is prefix, slide number, dot and format: prefix "thumb", slide
                    // 3 and format "png" give "thumb3.png". Path.Combine joins it onto dest at
                    // generation time, so the generated code receives a full literal path.
                    string name = string.Format("{0}{1}.{2}", _keys[KeyName.thumb_prefix].OriginalValue, range.SlideNumbers[i].ToString(), _keys[KeyName.thumb_format].OriginalValue);
                    string outFile = Path.Combine(dest, name);
                    // call save image method
                    CodeIndexerExpression codeIndexer = new CodeIndexerExpression(
                        new CodeVariableReferenceExpression(Constants.Source.CONVERTER + ".Presentation.Slides"),
                        new CodePrimitiveExpression(range.SlideNumbers[i]));
                    // The slide number is the Slides indexer argument as parsed. Width, height and
                    // quality go in as literals, so they must be primitive values such as numbers
                    // or strings for CodeDom to print them.
                    CodeStatement codeExpr = new CodeExpressionStatement(
                        new CodeMethodInvokeExpression(
                        codeIndexer, "SaveImage",
                        new CodePrimitiveExpression(outFile),
                        new CodePrimitiveExpression(_keys[KeyName.thumb_width].OriginalValue),
                        new CodePrimitiveExpression(_keys[KeyName.thumb_height].OriginalValue),
                        new CodePrimitiveExpression(_keys[KeyName.thumb_quality].OriginalValue)));
                    _tryCatchStatement.TryStatements.Add(codeExpr);
                }
            }
        }

        /// <summary>
        /// The format key becomes an enum member name by upper-casing it: "png" gives
        /// ImageFileType.IFT_PNG. It is referenced by name, so the generated code compiles only for
        /// formats with a matching IFT_ member.
        /// </summary>
        private void GenerateThumbnailsSaveAll(string dest)
        {
            string format = "ImageFileType.IFT_" + _keys[KeyName.thumb_format].OriginalValue.ToString().ToUpper();
            CodeStatement codeExpr = new CodeExpressionStatement(
                new CodeMethodInvokeExpression(new CodeVariableReferenceExpression(Constants.Source.CONVERTER + ".Presentation.Slides"),
                "SaveThumbnails", new CodePrimitiveExpression(dest),
                new CodePrimitiveExpression(_keys[KeyName.thumb_prefix].OriginalValue),
                new CodeVariableReferenceExpression(format),
                new CodePrimitiveExpression(_keys[KeyName.thumb_width].OriginalValue),
                new CodePrimitiveExpression(_keys[KeyName.thumb_height].OriginalValue),
                new CodePrimitiveExpression(_keys[KeyName.thumb_quality].OriginalValue)));
            _tryCatchStatement.TryStatements.Add(codeExpr);
        }

        /// <summary>
        /// An unset scan_range becomes "", which is passed as the range argument to Scan.
        /// </summary>
        private void ScanPresentation()
        {
            // convert range string to value
            string range = !_keys[KeyName.scan_range].IsDefault ? _keys[KeyName.scan_range].OriginalValue.ToString() : "";

            // The generated code declares presentationInfo from Presentation.Scan with the default
            // flag and takes its ExternalResources. It then loops, printing the type, status and
            // path of each resource.
            CodeStatement scanDeclaration = new CodeVariableDeclarationStatement("PresentationInfo", "presentationInfo", new CodeMethodInvokeExpression(
                new CodeVariableReferenceExpression(Constants.Source.CONVERTER + ".Presentation"),
                "Scan", new CodeVariableReferenceExpression("PresentationScanFlag.PSF_DEFAULT"), new CodePrimitiveExpression(range)));
            _tryCatchStatement.TryStatements.Add(scanDeclaration);

            CodeStatement resourcesDeclaration = new CodeVariableDeclarationStatement("ExternalResources", "externalResources", new CodePropertyReferenceExpression(
                new CodeVariableReferenceExpression("presentationInfo"), "ExternalResources"));
            _tryCatchStatement.TryStatements.Add(resourcesDeclaration);

            // The generated loop runs i from 1 through Count inclusive. With Count 3 it reads
            // items 1, 2 and 3; with Count 0 the body never runs. The three values go in an object
            // array, so WriteLine's format overload receives them all.
            CodeIterationStatement forBody = new CodeIterationStatement(
                new CodeVariableDeclarationStatement(typeof(int), "i", new CodePrimitiveExpression(1)), // init
                new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression("i"), CodeBinaryOperatorType.LessThanOrEqual, new CodePropertyReferenceExpression(
                new CodeVariableReferenceExpression("externalResources"), "Count")), // test
                new CodeAssignStatement(new CodeVariableReferenceExpression("i"), new CodeBinaryOperatorExpression(new CodeVariableReferenceExpression("i"), CodeBinaryOperatorType.Add, new CodePrimitiveExpression(1))), // update
                new CodeVariableDeclarationStatement("ExternalResource", "res", new CodeIndexerExpression(new CodeVariableReferenceExpression("externalResources"), new CodeVariableReferenceExpression("i"))),
                new CodeExpressionStatement(
                new CodeMethodInvokeExpression(
                null, "Console.Out.WriteLine", new CodePrimitiveExpression("Resource Type: {0}, Status: {1}, Path: {2}"), new CodeArrayCreateExpression(typeof(object),
                new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("res"), "Type"), 
                new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("res"), "Status"), 
                new CodePropertyReferenceExpression(new CodeVariableReferenceExpression("res"), "Path")))));
            _tryCatchStatement.TryStatements.Add(forBody);
        }
        
        /// <summary>
        /// Close is the last statement in the try block, so it runs only if every earlier generated
        /// statement succeeded. On an exception, the catch reports the converter's error instead.
        /// </summary>
        private void AddPresentationClosing()
        {
            // Call Presentation.Close
            CodePropertyReferenceExpression presentation = new CodePropertyReferenceExpression(
                new CodeVariableReferenceExpression(Constants.Source.CONVERTER), "Presentation");
            CodeMethodInvokeExpression closeCall = new CodeMethodInvokeExpression(
                presentation, "Close");
            _tryCatchStatement.TryStatements.Add(closeCall);
        }

        /// <summary>
        /// The three arguments are the destination, the skin name and the range; an unset range is
        /// passed as "".
        /// </summary>
        private void InvokeGenerateMethod(string dest, string MethodName, string skinName)
        {
            CodeMethodInvokeExpression startPres = new CodeMethodInvokeExpression(
                new CodeVariableReferenceExpression(Constants.Source.CONVERTER), MethodName, 
                new CodePrimitiveExpression(dest),
                new CodePrimitiveExpression(skinName),
                new CodePrimitiveExpression(!_keys[KeyName.range].IsDefault ? _keys[KeyName.range].OriginalValue : ""));
            _tryCatchStatement.TryStatements.Add(startPres);
        }

        /// <summary>
        /// The writer leaves the stream positioned at its end, so it is rewound before reading;
        /// without that, ReadToEnd would return nothing.
        /// </summary>
        private string StringFromStream(Stream stream)
        {
            if (stream.CanSeek)
                stream.Position = 0;

            TextReader tr = new StreamReader(stream);
            return tr.ReadToEnd();
        }

        /// <summary>
        /// Emits an assignment of the key's value to the converter property named by PropertyName.
        /// Any exception while building it, such as a null value with a non-null type, is
        /// swallowed, and the key is simply left out.
        /// </summary>
        private void ParametersAddKey(ConversionKey key)
        {
            if ((key.SourceTarget & Source.NetSource) == Source.NetSource)
            {
                string propertyName = string.Format("{0}.{1}", Constants.Source.CONVERTER, key.PropertyName);
                try
                {
                    AddParameterValue(propertyName, key.OriginalValue, key.Type);
                }
                catch{}
            }
        }
    
        /// <summary>
        /// A non-null type name makes the value a member of that type, as with an enum: type "T"
        /// and value "V" emit "&lt;property&gt; = T.V". Without a type, the value is printed as a
        /// literal and must be a primitive.
        /// </summary>
        private void AddParameterValue(string property, object value, string type)
        {
            CodeExpression valueExpression = null;
            if (type != null)
            {
                valueExpression = new CodeFieldReferenceExpression(new CodeTypeReferenceExpression(type), value.ToString());
            }
            else
            {
                valueExpression = new CodePrimitiveExpression(value);
            }
            CodeAssignStatement assignment = new CodeAssignStatement(new CodeVariableReferenceExpression(property), valueExpression);
            _tryCatchStatement.TryStatements.Add(assignment);
        }
        /// <summary>
        /// Values that are not a DateTime, including null, assign a null literal. A DateTime
        /// becomes a System.DateTime constructor call with year, month, day, hour, minute and
        /// second, so milliseconds are dropped. The type name comes from GetType().ToString().
        /// </summary>
        private void ParametersAddDateTimeKey(ConversionKey key)
        {
            if ((key.SourceTarget & Source.NetSource) == Source.NetSource)
            {
                try
                {
                    string propertyName = string.Format("{0}.{1}", Constants.Source.CONVERTER, key.PropertyName);
                    object v = key.OriginalValue;
                    CodeExpression valueExpression = null;
                    DateTime date = new DateTime();
                    if (v == null || v.GetType() != date.GetType())
                    {
                        valueExpression = new CodePrimitiveExpression(null);
                    }
                    else
                    {
                        date = ((DateTime)v);
                        CodeExpression[] parameters = new CodeExpression[]{
                            new CodePrimitiveExpression(date.Year), 
                            new CodePrimitiveExpression(date.Month),
                            new CodePrimitiveExpression(date.Day),
                            new CodePrimitiveExpression(date.Hour),
                            new CodePrimitiveExpression(date.Minute),
                            new CodePrimitiveExpression(date.Second)};
                        valueExpression = new CodeObjectCreateExpression(date.GetType().ToString(), parameters);
                    }

                    CodeAssignStatement assignment = new CodeAssignStatement(new CodeVariableReferenceExpression(propertyName), valueExpression);
                    _tryCatchStatement.TryStatements.Add(assignment);
                }
                catch {}
            }
        }


        /// <summary>
        /// Request state copied in by Generate and read by the later steps. These and the CodeDom
        /// fields below are overwritten on each run, so an instance must not run two generations at
        /// once.
        /// </summary>
        private LanguageEnum _language;
        private Mode _outputMode;
        private ProcessType _processType;
        Dictionary<KeyName, ConversionKey> _keys;
        int _slidesCount;
        string _pluginsList;

        /// <summary>
        /// The provider and generator are replaced on each language call and the stream and writer
        /// on each run. _codeNamespace, _classConverter and _tryCatchStatement are rebuilt by
        /// AddHeader every run.
        /// </summary>
        private Stream _codeStream;
        private StreamWriter _codeStreamWriter;
        private CodeDomProvider _codeProvider;
        private ICodeGenerator _codeGenerator;
        private CodeGeneratorOptions _codeOptions;
        private CodeNamespace _codeNamespace;
        private CodeTypeDeclaration _classConverter;
        /// <summary>
        /// The try block of Main. Every emitting helper appends here, and the order of its
        /// statements is the run order of the generated program.
        /// </summary>
        private CodeTryCatchFinallyStatement _tryCatchStatement;
    }
}

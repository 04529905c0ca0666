// stubs/winforms: Mono の System.Windows.Forms.dll の RichTextBox を Windows のリッチエディットと同じに直した版を
// 作るツール (ビルド時に実行)。Mono 6.8 の RichTextBox には ArrangePad の動作を変える違いが 5 つ、印刷プレビューに 1 つあります。
// 1. RTF を書き出すとき U+00FF より大きい文字 (かな、漢字、"♭" など) を "\'30C9" のような 4 桁の \' エスケープに
//    するため、読み戻すと別の文字になる (Windows は \uN? と書き、Mono の RTF 読み込みも \uN? を扱える)。
//    ArrangePad は演奏・移調・置換・コードのフォント設定で本文を RTF でコピーするので、日本語が壊れる。
// 2. 複数行にわたる選択の SelectionLength に、選択が越える改行ごとに 1 つ余計に数える (行の文字列がすでに改行を含むのに、
//    Document.SelectionLength が最初の行には CRLFSize (RichTextBox では 1) を、間の行には LineEndingLength を足す)。
//    単語を 1 文字ずつ広げて選ぶ処理が行末で範囲外になり、選択範囲の印刷は選択の終わりや本文の終わりを越えて終わらない。
// 3. Rtf に RTF でない文字列を設定しても例外にならず、RTF として読んで改行や日本語を失う (Windows は "{\rtf" で
//    始まらない文字列を ArgumentException にする)。ArrangePad はファイルをまず RTF として読み、例外になれば
//    テキストファイルとして読み直すので、テキストファイルが 1 行の壊れた文字列になる。
// 4. Find(string, int, int, RichTextBoxFinds) が見つけた文字列を選択しない (Windows は NoHighlight の指定がなければ
//    選択する)。ArrangePad の「すべて置換」は選択範囲の後ろから次を検索するので、同じ位置を検索し続けて終わらない。
// 5. 入力カーソルが最後の空の行 (本文の末尾の改行の後) にあると、SelectAll が何も選択しない (Document.SetSelectionEnd が
//    選択の終わりが始まりと同じかを、始まりの行ではなく今の終わりの行と比べる)。ArrangePad の「すべて置換」と移調は
//    SelectAll した本文を SelectedRtf で置き換えるので、元の本文が残り、その先頭に新しい本文が挿入される。
// 6. 印刷プレビュー (PrintPreviewControl.GeneratePreview) は、文書の PrintController がすでに PrintControllerWithStatusDialog
//    なら自分のプレビュー用のものに替えず、替えたものも元に戻さない (Windows は替えて、終われば元に戻す)。PrintDialog の OK も
//    PrintController を PrintControllerWithStatusDialog で包むので、印刷の後のプレビューはプリンタに印刷して何も表示せず、
//    プレビューの後の印刷はプレビューの中に描かれてプリンタには何も届かない。
// このツールは Mono 自身の System.Windows.Forms.dll を Mono.Cecil で読み、RichTextBox.EmitEscapedUnicode が
// "\uN?" (N は 10 進の文字コード) を書くように、RichTextBox のコンストラクタが CRLFSize を 0 にし、SelectionLength が
// CRLFSize が 0 の文書の間の行の改行を足さないように、
// Rtf の設定が "{\rtf" で始まらない文字列を ArgumentException にするように、Find が見つけた文字列を選択するように、
// SetSelectionEnd が始まりの行と比べるように、GeneratePreview がいつも自分の PrintController で印刷して元に戻すように命令を直して、引数のファイルに書き出します。winforms.targets がそれを ArrangePad.dll の横に置き、Mono は
// フレームワークのものの代わりにそれを読み込みます (テストでは MONO_PATH で)。
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

static class RichTextBoxPatch
{
    static int Main(string[] args)
    {
        // Mono の System.Windows.Forms.dll (mscorlib.dll と同じフォルダ)
        string strInput = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(typeof(object).Assembly.Location), "System.Windows.Forms.dll");
        var module = ModuleDefinition.ReadModule(strInput);
        TypeDefinition richTextBox = module.GetType("System.Windows.Forms.RichTextBox");

        // 1. "\'" + 16 進 → "\u" + 10 進 + "?"
        MethodDefinition emit = richTextBox.Methods.First(m => m.Name == "EmitEscapedUnicode");
        ILProcessor il = emit.Body.GetILProcessor();
        Instruction escape = emit.Body.Instructions.First(i => i.OpCode == OpCodes.Ldstr && (string)i.Operand == "\\'");
        Instruction format = emit.Body.Instructions.First(i => i.OpCode == OpCodes.Ldstr && (string)i.Operand == "X");
        escape.Operand = "\\u";
        format.Operand = "D";
        Instruction append = format.Next.Next;      // StringBuilder.Append(string)
        Instruction pop = append.Next;
        il.InsertAfter(pop, il.Create(OpCodes.Pop));
        il.InsertAfter(pop, il.Create(OpCodes.Callvirt, (MethodReference)append.Operand));
        il.InsertAfter(pop, il.Create(OpCodes.Ldstr, "?"));
        il.InsertAfter(pop, il.Create(OpCodes.Ldarg_1));

        // 2. document.CRLFSize = 1 → 0
        MethodDefinition ctor = richTextBox.Methods.First(m => m.IsConstructor && !m.IsStatic && !m.HasParameters);
        Instruction setCrlfSize = ctor.Body.Instructions.First(i => i.Operand is MethodReference m && m.Name == "set_CRLFSize");
        setCrlfSize.Previous.OpCode = OpCodes.Ldc_I4_0;
        //    Document.SelectionLength の間の行: + LineEndingLength(ending) → CRLFSize が 0 なら + 0 (行の文字列の改行だけを数える)
        TypeDefinition document = module.GetType("System.Windows.Forms.Document");
        MethodDefinition selectionLength = document.Methods.First(m => m.Name == "SelectionLength");
        il = selectionLength.Body.GetILProcessor();
        Instruction lineEndingLength = selectionLength.Body.Instructions.First(i => i.Operand is MethodReference m && m.Name == "LineEndingLength");
        il.InsertAfter(lineEndingLength, il.Create(OpCodes.Mul));
        il.InsertAfter(lineEndingLength, il.Create(OpCodes.Cgt_Un));
        il.InsertAfter(lineEndingLength, il.Create(OpCodes.Ldc_I4_0));
        il.InsertAfter(lineEndingLength, il.Create(OpCodes.Ldfld, document.Fields.First(f => f.Name == "crlf_size")));
        il.InsertAfter(lineEndingLength, il.Create(OpCodes.Ldarg_0));

        // 3. set_Rtf の先頭: if (value != null && !value.StartsWith("{\\rtf", StringComparison.Ordinal)) throw new ArgumentException(...)
        MethodDefinition setRtf = richTextBox.Methods.First(m => m.Name == "set_Rtf");
        il = setRtf.Body.GetILProcessor();
        Instruction first = setRtf.Body.Instructions[0];
        il.InsertBefore(first, il.Create(OpCodes.Ldarg_1));
        il.InsertBefore(first, il.Create(OpCodes.Brfalse, first));
        il.InsertBefore(first, il.Create(OpCodes.Ldarg_1));
        il.InsertBefore(first, il.Create(OpCodes.Ldstr, "{\\rtf"));
        il.InsertBefore(first, il.Create(OpCodes.Ldc_I4, (int)System.StringComparison.Ordinal));
        il.InsertBefore(first, il.Create(OpCodes.Callvirt, module.ImportReference(typeof(string).GetMethod("StartsWith", new[] { typeof(string), typeof(System.StringComparison) }))));
        il.InsertBefore(first, il.Create(OpCodes.Brtrue, first));
        il.InsertBefore(first, il.Create(OpCodes.Ldstr, "File format is not valid."));
        il.InsertBefore(first, il.Create(OpCodes.Newobj, module.ImportReference(typeof(System.ArgumentException).GetConstructor(new[] { typeof(string) }))));
        il.InsertBefore(first, il.Create(OpCodes.Throw));

        // 4. Find(string, int, int, RichTextBoxFinds) の見つかった場合の return の前:
        //    if ((options & RichTextBoxFinds.NoHighlight) == 0) Select(nIndex, str.Length);
        MethodDefinition find = richTextBox.Methods.First(m => m.Name == "Find" && m.Parameters.Count == 4 && m.Parameters[0].ParameterType.Name == "String");
        il = find.Body.GetILProcessor();
        var index = new VariableDefinition(module.TypeSystem.Int32);
        find.Body.Variables.Add(index);
        Instruction found = find.Body.Instructions.First(i => i.Operand is MethodReference m && m.Name == "LineTagToCharIndex").Next;     // ret
        Instruction load = il.Create(OpCodes.Ldloc, index);
        il.InsertBefore(found, il.Create(OpCodes.Stloc, index));
        il.InsertBefore(found, il.Create(OpCodes.Ldarg_S, find.Parameters[3]));
        il.InsertBefore(found, il.Create(OpCodes.Ldc_I4_8));        // RichTextBoxFinds.NoHighlight
        il.InsertBefore(found, il.Create(OpCodes.And));
        il.InsertBefore(found, il.Create(OpCodes.Brtrue, load));
        il.InsertBefore(found, il.Create(OpCodes.Ldarg_0));
        il.InsertBefore(found, il.Create(OpCodes.Ldloc, index));
        il.InsertBefore(found, il.Create(OpCodes.Ldarg_1));
        il.InsertBefore(found, il.Create(OpCodes.Callvirt, module.ImportReference(typeof(string).GetMethod("get_Length"))));
        il.InsertBefore(found, il.Create(OpCodes.Callvirt, module.GetType("System.Windows.Forms.TextBoxBase").Methods.First(m => m.Name == "Select" && m.Parameters.Count == 2)));
        il.InsertBefore(found, load);

        // 5. SetSelectionEnd の先頭: if (end == selection_end.line && end_pos == selection_start.pos) → selection_start.line
        MethodDefinition setSelectionEnd = document.Methods.First(m => m.Name == "SetSelectionEnd" && m.Parameters.Count == 3 && m.Parameters[0].ParameterType.Name == "Line");
        Instruction selectionEnd = setSelectionEnd.Body.Instructions.First(i => i.Operand is FieldReference f && f.Name == "selection_end");
        selectionEnd.Operand = document.Fields.First(f => f.Name == "selection_start");

        // 6. GeneratePreview: old = document.PrintController; (いつも) document.PrintController = new PrintControllerWithStatusDialog(controller);
        //    document.Print(); document.PrintController = old;
        MethodDefinition generatePreview = module.GetType("System.Windows.Forms.PrintPreviewControl").Methods.First(m => m.Name == "GeneratePreview");
        il = generatePreview.Body.GetILProcessor();
        Instruction getController = generatePreview.Body.Instructions.First(i => i.Operand is MethodReference m && m.Name == "get_PrintController");
        Instruction setController = generatePreview.Body.Instructions.First(i => i.Operand is MethodReference m && m.Name == "set_PrintController");
        Instruction print = generatePreview.Body.Instructions.First(i => i.Operand is MethodReference m && m.Name == "Print");
        var old = new VariableDefinition(((MethodReference)getController.Operand).ReturnType);
        generatePreview.Body.Variables.Add(old);
        Instruction isNull = getController.Next;                  // brfalse (元は PrintController が null なら替える)
        il.InsertAfter(isNull, il.Create(OpCodes.Br, (Instruction)isNull.Operand));
        isNull.OpCode = OpCodes.Stloc;
        isNull.Operand = old;
        il.InsertAfter(print, il.Create(OpCodes.Callvirt, (MethodReference)setController.Operand));
        il.InsertAfter(print, il.Create(OpCodes.Ldloc, old));
        il.InsertAfter(print, il.Create(OpCodes.Ldfld, (FieldReference)print.Previous.Operand));  // document
        il.InsertAfter(print, il.Create(OpCodes.Ldarg_0));

        module.Write(args[0]);
        return 0;
    }
}

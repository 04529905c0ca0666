// stubs/winforms: Mono の System.Windows.Forms.dll の RichTextBox を Windows のリッチエディットと同じに直した版を
// 作るツール (ビルド時に実行)。Mono 6.8 の RichTextBox には ArrangePad の動作を変える違いが 3 つあります。
// 1. RTF を書き出すとき U+00FF より大きい文字 (かな、漢字、"♭" など) を "\'30C9" のような 4 桁の \' エスケープに
//    するため、読み戻すと別の文字になる (Windows は \uN? と書き、Mono の RTF 読み込みも \uN? を扱える)。
//    ArrangePad は演奏・移調・置換・コードのフォント設定で本文を RTF でコピーするので、日本語が壊れる。
// 2. 複数行にわたる選択の SelectionLength に改行を 1 つ余計に数える (RichTextBox の Document の CRLFSize が 1。
//    行の文字列がすでに改行を含む)。単語を 1 文字ずつ広げて選ぶ処理が行末で範囲外になる。
// 3. Rtf に RTF でない文字列を設定しても例外にならず、RTF として読んで改行や日本語を失う (Windows は "{\rtf" で
//    始まらない文字列を ArgumentException にする)。ArrangePad はファイルをまず RTF として読み、例外になれば
//    テキストファイルとして読み直すので、テキストファイルが 1 行の壊れた文字列になる。
// このツールは Mono 自身の System.Windows.Forms.dll を Mono.Cecil で読み、RichTextBox.EmitEscapedUnicode が
// "\uN?" (N は 10 進の文字コード) を書くように、RichTextBox のコンストラクタが CRLFSize を 0 にするように、
// Rtf の設定が "{\rtf" で始まらない文字列を ArgumentException にするように命令を直して、引数のファイルに
// 書き出します。winforms.targets がそれを ArrangePad.dll の横に置き、Mono はフレームワークのものの代わりに
// それを読み込みます (テストでは MONO_PATH で)。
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

        module.Write(args[0]);
        return 0;
    }
}

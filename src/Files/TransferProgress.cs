namespace SshKa.App.Files;

/// <summary>What a transfer reports as the bytes of one file move.</summary>
public sealed record TransferProgress(string FileName, long BytesDone, long BytesTotal);

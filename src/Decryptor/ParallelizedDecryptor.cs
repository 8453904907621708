using DoNexDecrypt.Exceptions;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Threading;
using System.Threading.Channels;
using System.Threading.Tasks;

namespace DoNexDecrypt.Decryptor
{
    /// <summary>
    /// Runs one producer task that walks the directories, parallelizationMax consumer tasks that
    /// decrypt, and one task that turns BackgroundWorker cancellation into a token. File paths pass
    /// between them through a channel.
    /// </summary>
    class ParallelizedDecryptor
    {
        private const int POLL_DELAY_MILLIS = 50;

        private readonly uint parallelizationMax;
        private readonly string encryptedFileExtension;
        private readonly DecryptionMode decryptionMode;

        public ParallelizedDecryptor(uint parallelizationMax, string encryptedFileExtension, DecryptionMode decryptionMode)
        {
            this.parallelizationMax = parallelizationMax;
            this.encryptedFileExtension = encryptedFileExtension;
            this.decryptionMode = decryptionMode;

            // The extension must carry its leading dot because it is compared with
            // FileInfo.Extension, which includes the dot, and is appended to "*" as the search
            // pattern.
            if (!encryptedFileExtension.StartsWith("."))
            {
                throw new ArgumentException("Encrypted file extension must start with a '.' character");
            }
        }

        /**
         * <summary>
         *    Decrypts a given set of directories in the background context of a BackgroundWorker. This method takes in a background worker,
         *    which is checked for the usage of the CancellationPending property to see when the user has cancelled decryption so that decryption
         *    of this file set may be terminated early. The method also takes in a set of directories to search for encrypted files and a KeyStream
         *    which is used to decrypt the files. The number of decryption threads used is internally defined within the ParallelizedDecryptor object
         *    used.
         * </summary>
         *
         * <param name="workerContext">The BackgroundWorker.WorkerContext of the calling thread, used as a cancellation token</param>
         * <param name="key">The key stream used to decrypt the files</param>
         * <param name="directories">The root directories to search for encrypted files to decrypt</param>
         *
         * <returns>A dictionary of decryption issues to bags of files with said respective decryption issue. Empty bags indicate that no files encountered the particular issue.</returns>
         */
        public Dictionary<FileDecryptionIssue, ConcurrentBag<string>> DecryptInBackgroundContext(BackgroundWorker workerContext, KeyStream key, List<string> directories)
        {
            Dictionary <FileDecryptionIssue, ConcurrentBag<string>> fileDecryptionMishaps = new Dictionary<FileDecryptionIssue, ConcurrentBag<string>>();
            // SingleWriter holds because only FileWalkerProcess writes. Being unbounded, the
            // walker is never held back by slow decryptors.
            Channel<string> filesToDecrypt = Channel.CreateUnbounded<string>(new UnboundedChannelOptions { SingleWriter = true, SingleReader = false });

            // Prepopulate the decryption mishap possibilties
            foreach (var val in Enum.GetValues(typeof(FileDecryptionIssue)))
            {
                // Every issue gets a bag before any task starts. Decryptors then only index the
                // dictionary and add to thread-safe bags, and never change the dictionary itself.
                fileDecryptionMishaps.Add((FileDecryptionIssue)val, new ConcurrentBag<string>());
            }

            using (CancellationTokenSource userCancelled = new CancellationTokenSource())
            {
                List<Func<Task>> decryptors = new List<Func<Task>>
                {
                    async () =>
                    {
                        // Monitor for user cancellation (AKA the worker has been given the signal to cancel)
                        var readerCompletion = filesToDecrypt.Reader.Completion;
                        // Polls every 50 ms. Once the reader side is complete (the writer has
                        // completed and every path has been taken), or a decryptor has stopped the
                        // run, the task ends without cancelling anything.
                        while (!workerContext.CancellationPending && !userCancelled.IsCancellationRequested)
                        {
                            await Task.WhenAny(Task.Delay(POLL_DELAY_MILLIS), readerCompletion);
                            if (readerCompletion.IsCompleted) break;
                        }

                        if (workerContext.CancellationPending)
                        {
                            userCancelled.Cancel();
                        }
                    },
                    async () =>
                    {
                        await FileWalkerProcess(filesToDecrypt.Writer, directories, userCancelled.Token);
                    },
                };

                // Produce threads for decryption
                for (int conc = 0; conc < parallelizationMax; ++conc)
                {
                    // One consumer per unit of parallelizationMax, all sharing the same reader,
                    // key and mishap dictionary.
                    decryptors.Add(async () =>
                    {
                        try
                        {
                            await DecryptionProcess(filesToDecrypt.Reader, key, fileDecryptionMishaps, userCancelled.Token);
                        }
                        catch (Exception)
                        {
                            // Any failure, such as a DecryptionError or a copy that cannot be opened,
                            // stops the whole run: otherwise, once every decryptor has failed, the
                            // paths left in the channel are never taken and the monitor waits forever.
                            userCancelled.Cancel();
                            throw;
                        }
                    });
                }

                // Select is deferred, so the Task.Run calls only happen when ToArray enumerates it
                // below.
                var tasks = decryptors.Select(Task.Run);

                // Await for thread finish
                try
                {
                    Task.WaitAll(tasks.ToArray());
                } 
                catch(AggregateException ex) when (ex.InnerExceptions.All(inner => inner is OperationCanceledException))
                {
                    // Suppress user cancellation.
                }
            }

            return fileDecryptionMishaps;
        }

        /**
         * <summary>
         *    TASK: DecryptionProcess
         *    DESCRIPTION: This method is the thread process executed when the ParallelizedDecryptor utilizes multi-threaded processing.
         *    This will read from a file conned provided in the parameters until said channel is closed, trying to decrypt any files
         *    read. Anomolies are saved in the form of the given dictionary. 
         * </summary>
         *
         * <param name="fileChannel">The file channel for reading encrypted file names to decrypt</param>
         * <param name="key">The key stream to decrypt the file with</param>
         * <param name="decryptionMishaps">The dictionary to store notables events during decryption.</param>
         * <param name="userCancelled">User cancellation flag</param>
         */
        private async Task DecryptionProcess(ChannelReader<string> fileChannel, KeyStream key, Dictionary<FileDecryptionIssue, ConcurrentBag<string>> decryptionMishaps, CancellationToken userCancelled)
        {
            while (true)
            {
                try
                {
                    // After the writer completes and the channel is drained, this throws
                    // ChannelClosedException, which ends the loop. Cancellation throws
                    // OperationCanceledException instead, which is not caught here.
                    string file = await fileChannel.ReadAsync(userCancelled);

                    FileInfo fileInfo = new FileInfo(file);
                    // Files the key is too short for are skipped without recording any mishap.
                    if (Parameters.IsKeySufficientToDecryptFile(fileInfo, key))
                    {
                        FileDecryptionDescriptor? descriptor = null;

                        // Attempt to generate the file decryption descriptor for the file
                        try
                        {
                            descriptor = Parameters.GenerateFileDecryptionDescriptor(fileInfo, this.encryptedFileExtension, this.decryptionMode);
                        }
                        catch (ArgumentException)
                        {
                            // Bad encrypted file extension or length <= DONEX_FOOTER_LENGTH_BYTES (512)
                            decryptionMishaps[FileDecryptionIssue.UnexpectedIOError].Add(file);
                            continue;
                        }

                        // Determine whether the original file is already present, if so save the mishap and skip.
                        string originalFilePath = descriptor.Value.DecryptedFilePath;
                        // An existing decrypted file is never overwritten and is reported instead.
                        if (File.Exists(originalFilePath))
                        {
                            decryptionMishaps[FileDecryptionIssue.DecryptedFileExists].Add(file);
                            continue;
                        }

                        // Copy the file and prepare for decryption
                        try
                        {
                            // Decryption works on a copy, so the encrypted file itself is never
                            // modified. Mishaps are always recorded under the encrypted path.
                            File.Copy(file, originalFilePath, false);
                            DecryptFileInPlaceRemovingDoNexFooter(descriptor.Value, key, decryptionMishaps);
                            continue;
                        }
                        catch (PathTooLongException)
                        {
                            // A path that is too long or a full disk aborts the whole run, since
                            // later files would fail the same way. PathTooLongException derives
                            // from IOException, so it must be caught first.
                            throw new DecryptionError($"Decryption for {file} failed: decrypted file path is too long. Unable to continue.");
                        }
                        catch (IOException e) when (IsDiskFull(e))
                        {
                            File.Delete(originalFilePath);
                            throw new DecryptionError("I/O error occurred: disk is full");
                        }
                        catch (IOException)
                        {
                            decryptionMishaps[FileDecryptionIssue.UnexpectedIOError].Add(file);
                            // Removes the partial copy so that a later run does not report it as
                            // DecryptedFileExists.
                            File.Delete(originalFilePath);
                            continue;
                        }
                        catch (DecryptionIOError)
                        {
                            decryptionMishaps[FileDecryptionIssue.UnexpectedIOError].Add(file);
                            File.Delete(originalFilePath);
                            continue;
                        }
                    }
                }
                catch (ChannelClosedException)
                {
                    break;
                }
            }
        }

        /**
         * <summary>
         *     TASK: FileWalkerProcess
         *     DESCRIPTION: This method is a thread spawned by ParallelizedDecryptor during multi-threaded execution. It
         *     will walk through all of the files in the given directories and write possible files to decrypt
         *     to the buffered channel given. The buffered channel is used to orchestrate work with the file walker
         *     threads. 
         * </summary>
         *
         * <param name="fileChannel">The file channel for output of whose files to decrypt</param> 
         * <param name="directories">The directories to walk</param>
         * <param name="userCancelled">The user cancellation indicator</param>
         */
        private async Task FileWalkerProcess(ChannelWriter<string> fileChannel, List<string> directories, CancellationToken userCancelled)
        {
            try
            {
                foreach (string directory in directories)
                {
                    // EnumerateFiles is lazy, so paths reach the decryptors while the tree is still
                    // being walked.
                    foreach (string file in Directory.EnumerateFiles(directory, "*" + this.encryptedFileExtension, SearchOption.AllDirectories))
                    {
                        await fileChannel.WriteAsync(file, userCancelled);
                    }
                }
            }
            finally
            {
                // Also reached when a walk or a cancelled WriteAsync throws, so that the decryptors
                // and the monitor still end.
                fileChannel.Complete();
            }
        }

        /**
         * <summary>
         *    This method will in_place decrypt the given file. This means the operation will not generate a memory footprint which
         *    is at least as large as the file itself, nor will the file be loaded into a buffer for decryption. Instead,
         *    the method will read the footer, remove it (if valid), reads blocks of size N (2^20) bytes, decrypt using a
         *    key stream algorithm, and then truncate the file to it's original size as it was before encryption. This method
         *    allows for larger than 2GB files to be decrypted safely, and reduces risk of undefined memory behaviour or
         *    unintentional file modifications. 
         * </summary>
         *
         * <param name="descriptor">The file decryption descriptor for the target file.</param>
         * <param name="key">The DoNex encryption key to use to decrypt the file</param>
         * <param name="decryptionMishaps">The compendium for recording mishaps during the decryption process.</param>
         */
        private static void DecryptFileInPlaceRemovingDoNexFooter(FileDecryptionDescriptor descriptor, KeyStream key, Dictionary<FileDecryptionIssue, ConcurrentBag<string>> decryptionMishaps)
        {
            // NOTE: Performing In-Place decryption due to memory limitations in loading 2GB+ files into local byte buffers
            using (FileStream fs = new FileStream(descriptor.DecryptedFilePath, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                // Validate the isvalid DoNex encrypted footer
                try
                {
                    // The copy still has the footer appended, so the footer occupies its last
                    // DONEX_FOOTER_LENGTH_BYTES (512) bytes.
                    fs.Seek(-Parameters.DONEX_FOOTER_LENGTH_BYTES, SeekOrigin.End);
                } 
                catch (ArgumentException)
                {
                    // Argument exception indicates that the seek went outside the file bounds.
                    throw new Exception($"Footer seek out of file range for file {descriptor.DecryptedFilePath}");
                }

                // If the footer is valid, do some pattern validation, otherwise save it as an attempt with a messy file.
                if (descriptor.HasValidFooter)
                {
                    byte[] readFooter = new byte[Parameters.DONEX_FOOTER_LENGTH_BYTES];
                    
                    // The footer must be read in full and match the key's footer byte for byte. On
                    // a mismatch the still encrypted copy is deleted before any block is written.
                    if (fs.Read(readFooter, 0, readFooter.Length) != readFooter.Length || !readFooter.SequenceEqual(key.FooterBytes))
                    {
                        decryptionMishaps[FileDecryptionIssue.SkippedWithUnmatchedFooter].Add(descriptor.EncryptedFilePath);
                        fs.Close();
                        File.Delete(descriptor.DecryptedFilePath);
                        return;
                    }
                }
                else
                {
                    // A footer flagged invalid still gets decrypted, but the file is reported.
                    decryptionMishaps[FileDecryptionIssue.AttemptedWithInvalidFooter].Add(descriptor.EncryptedFilePath);
                }

                // Decrypt each block in place
                foreach (EncryptedBlockDescriptor blockDescriptor in descriptor.EncryptedBlockDescriptors)
                {
                    try
                    {
                        fs.Seek(blockDescriptor.OffsetFromFileStart, SeekOrigin.Begin);
                    }
                    catch (ArgumentException)
                    {
                        // Argument exception indicates that the seek went outside the file bounds.
                        throw new Exception($"Encrypted block attempted to seek out of file range for file {descriptor.DecryptedFilePath}");
                    }

                    byte[] blockContents = new byte[blockDescriptor.BlockSize];

                    int bytesRead = 0;
                    int totalBytesRead = 0;
                    // Read may return fewer bytes than asked. Keep reading until the block is full
                    // or Read returns 0 at end of file.
                    do
                    {
                        bytesRead = fs.Read(blockContents, totalBytesRead, (int)blockDescriptor.BlockSize - totalBytesRead);
                        totalBytesRead += bytesRead;
                    }
                    while (bytesRead != 0 && totalBytesRead < blockDescriptor.BlockSize);

                    if (totalBytesRead != blockDescriptor.BlockSize)
                    {
                        // Caught by DecryptionProcess, which deletes the copy and records an
                        // UnexpectedIOError.
                        throw new DecryptionIOError("I/O error: could not read block from file successfully");
                    }

                    // Every block is XORed against the start of the key stream. A key longer than
                    // the block is cut to the block length, so a 300-byte block uses key bytes 0
                    // to 299.
                    var keySpan = new Span<byte>(key.Bytes);
                    if (keySpan.Length > blockDescriptor.BlockSize)
                    {
                        keySpan = new Span<byte>(key.Bytes, 0, (int)blockDescriptor.BlockSize);
                    }

                    try
                    {
                        // Reading moved the position forward by BlockSize, so seek back to
                        // overwrite the same bytes with plaintext.
                        fs.Seek(blockDescriptor.OffsetFromFileStart, SeekOrigin.Begin);
                    }
                    catch (ArgumentException)
                    {
                        // Argument exception indicates that the seek went outside the file bounds.
                        throw new Exception($"Encrypted block attempted to seek out of file range for file {descriptor.DecryptedFilePath}");
                    }

                    byte[] decryptedSegment = CryptoUtilities.XOR(blockContents, keySpan);
                    // Writes exactly as many bytes as were read, so the file length stays the
                    // same. SetLength afterwards trims the copy to DecryptedFileSize, dropping the
                    // footer: 2,000,512 bytes become 2,000,000.
                    fs.Write(decryptedSegment, 0, decryptedSegment.Length);
                }

                // Cut off the added data segment.
                fs.SetLength(descriptor.DecryptedFileSize);
            }
        }

        /**
         * <summary>
         *    Determines if the cause of an exception is that the disk is simply full! While this is technically
         *    an error, it does not indicate plausible file corruption for the files that have been decrypted thus far,
         *    and will not indicate that the files which are planned to be decrypted in the future will not be successful
         *    alone.
         * </summary>
         *
         * <param name="ex">The exception to analyze</param>
         *
         * <returns>A boolean indicating if the error was a result of a full disk</returns>
         */
        private static bool IsDiskFull(Exception ex)
        {
            // Both values are HRESULTs carrying Win32 codes in the 0x8007 facility (0x70 = 112,
            // 0x27 = 39). Any other IOException falls through to the per-file handler.
            return ex.HResult == unchecked((int)0x80070070) || ex.HResult == unchecked((int)0x80070027);
        }
    }
}

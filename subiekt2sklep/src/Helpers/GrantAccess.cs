/*
 * Gives the built-in Local Service account allow access to folders, either Modify or
 * ReadAndExecute, each combined with Synchronize. The account is looked up from its well-known SID
 * and translated to a name, which keeps it independent of the system language.
 * GrantLocalServiceAccessDotNet adds one inheritable rule to a single folder and leaves the rest
 * to inheritance. GrantLocalServiceAccessRecursive writes explicit rules onto the root, every
 * subfolder and every file. Both methods read the current access rules, add one and write the set
 * back, so existing entries stay.
 */
using System.IO;
using System.Linq;
using System.Security.AccessControl;
using System.Security.Principal;

namespace subiekt2sklep.Helpers
{
    public class GrantAccess
    {
        // Почти как cacls /E /G "NT AUTHORITY\LOCAL SERVICE":F,
        // только в чистом .NET
        public static void GrantLocalServiceAccessDotNet(string folderPath, bool writeAccess)
        {
            // SID "Local Service" (WellKnownSidType.LocalServiceSid)
            NTAccount account = (NTAccount)new SecurityIdentifier(
                    WellKnownSidType.LocalServiceSid, null
                ).Translate(typeof(NTAccount));

            FileSystemRights rights = writeAccess
                ? FileSystemRights.Modify | FileSystemRights.Synchronize
                : FileSystemRights.ReadAndExecute | FileSystemRights.Synchronize;

            // ContainerInherit plus ObjectInherit with PropagationFlags.None covers the folder
            // itself, its subfolders and its files, as far as those inherit from it.
            var rule = new FileSystemAccessRule(
                account.Value,
                rights,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow
            );

            // Only the Access section is read and written back, so owner and audit settings are
            // not touched.
            var dirInfo = new DirectoryInfo(folderPath);
            var ds = dirInfo.GetAccessControl(AccessControlSections.Access);
            ds.AddAccessRule(rule);
            dirInfo.SetAccessControl(ds);
        }


        /// <summary>
        /// The subfolder list is built in full before the folder loop, so a subfolder that can't be
        /// listed throws before any folder changes. The file list is taken only after all folders
        /// are done, so a failure there leaves the folders already changed.
        /// </summary>
        public static void GrantLocalServiceAccessRecursive(string rootPath, bool writeAccess)
        {
            NTAccount account = (NTAccount)new SecurityIdentifier(
                    WellKnownSidType.LocalServiceSid, null
                ).Translate(typeof(NTAccount));

            FileSystemRights rights = writeAccess
                ? FileSystemRights.Modify | FileSystemRights.Synchronize
                : FileSystemRights.ReadAndExecute | FileSystemRights.Synchronize;

            // Унифицированное правило с полным наследованием (как /T /E /G *:F,)
            var rule = new FileSystemAccessRule(
                account.Value,
                rights,
                InheritanceFlags.ContainerInherit | InheritanceFlags.ObjectInherit,
                PropagationFlags.None,
                AccessControlType.Allow
            );

            // Для файлов — правило без флагов наследования
            var fileRule = new FileSystemAccessRule(
                account.Value,
                rights,
                AccessControlType.Allow
            );

            // 1) Папки (rootPath + все подпапки)
            foreach (var dir in Directory.GetDirectories(rootPath, "*", SearchOption.AllDirectories)
                                         .Concat(new[] { rootPath }))
            {
                // rootPath comes last through Concat, after all its subfolders.
                var di = new DirectoryInfo(dir);
                var ds = di.GetAccessControl(AccessControlSections.Access);
                ds.AddAccessRule(rule);
                di.SetAccessControl(ds);
            }

            // 2) Файлы (все файлы под rootPath)
            foreach (var file in Directory.GetFiles(rootPath, "*", SearchOption.AllDirectories))
            {
                // Files take the rule without inheritance flags, since only containers can carry
                // them.
                var fi = new FileInfo(file);
                var fs = fi.GetAccessControl(AccessControlSections.Access);
                fs.AddAccessRule(fileRule);
                fi.SetAccessControl(fs);
            }
        }

    }
}

// The SSH login of the Katana stand-in: Debian's OpenSSH server on 127.0.0.1, run in a private
// mount namespace where root has the device's password and /mnt holds the device's user space
// (the database link "starlight.db" naming the firmware version, and "pictures/"). Nothing of the
// host's own files or logins changes.
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net.Sockets;
using System.Threading;

namespace KatanaStandIn
{
    public class KatanaShell : IDisposable
    {
        /// <summary>The root password the downloader logs in with.</summary>
        public const string Password = "<ssh-password>";

        private readonly string directory = Path.Combine(Path.GetTempPath(), "katana-" + Guid.NewGuid().ToString("N"));
        private Process sshd;

        public KatanaShell(string firmware)
        {
            Directory.CreateDirectory(Path.Combine(directory, "mnt", "userspace", "pictures"));
            File.WriteAllBytes(Path.Combine(directory, "mnt", "userspace", "starlight_" + firmware + ".db"), new byte[0]);
            run("ln", "-s /mnt/userspace/starlight_" + firmware + ".db " + Path.Combine(directory, "mnt", "userspace", "starlight.db"));
        }

        /// <summary>Puts a picture where the device keeps them (/mnt/userspace/pictures/).</summary>
        public void AddPicture(string name, byte[] content) => File.WriteAllBytes(Path.Combine(directory, "mnt", "userspace", "pictures", name), content);

        public void Start(int port)
        {
            run("ssh-keygen", "-q -t ed25519 -N \"\" -f " + Path.Combine(directory, "host_key"));
            var hash = run("openssl", "passwd -6 '" + Password + "'").Trim();
            var shadow = File.ReadAllLines("/etc/shadow").Select(line => line.StartsWith("root:") ? "root:" + hash + ":19000:0:99999:7:::" : line);
            File.WriteAllLines(Path.Combine(directory, "shadow"), shadow);
            File.WriteAllLines(Path.Combine(directory, "sshd_config"), new[]
            {
                "Port " + port, "ListenAddress 127.0.0.1", "HostKey " + Path.Combine(directory, "host_key"),
                "PermitRootLogin yes", "PasswordAuthentication yes", "KbdInteractiveAuthentication no", "UsePAM no",
                "StrictModes no", "PidFile " + Path.Combine(directory, "sshd.pid"), "Subsystem sftp internal-sftp",
            });
            sshd = Process.Start(new ProcessStartInfo("unshare", "--mount --propagation private sh -c \"" +
                "mount --bind " + Path.Combine(directory, "shadow") + " /etc/shadow && mount --bind " + Path.Combine(directory, "mnt") + " /mnt && " +
                "mkdir -p /run/sshd && exec /usr/sbin/sshd -D -e -f " + Path.Combine(directory, "sshd_config") + "\"")
            { UseShellExecute = false, RedirectStandardError = true });
            sshd.ErrorDataReceived += (s, e) => { };
            sshd.BeginErrorReadLine();
            for (int i = 0; i < 100 && !listening(port); i++)
                Thread.Sleep(50);
        }

        public void Dispose()
        {
            try
            {
                if (sshd != null && !sshd.HasExited)
                    sshd.Kill();
                sshd?.WaitForExit(5000);
            }
            catch (InvalidOperationException)
            {
            }
            run("rm", "-rf " + directory);
        }

        private static bool listening(int port)
        {
            try
            {
                using (var client = new TcpClient("127.0.0.1", port))
                    return true;
            }
            catch (SocketException)
            {
                return false;
            }
        }

        private static string run(string file, string arguments)
        {
            using (var process = Process.Start(new ProcessStartInfo(file, arguments) { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                var output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return output;
            }
        }
    }
}

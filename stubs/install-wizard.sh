#!/bin/bash
# Builds the Proficy License Wizard stand-in and copies it where Mono finds PathProficyLicense's first path
# for a program working in DIR: File.Exists reads it as one file name in DIR, Process.Start runs it, if
# executable, with slashes, and shell execute also drops the drive letter.
set -e
dotnet build -v q "$(dirname "$0")/ProficyLicenseWizard"
p='Program Files (x86)/Proficy/Proficy Common/Proficy Common Licensing/ProficyLicenseViewer/ProficyLicenseWizard.exe'
for f in "$1/c:\\${p//\//\\}" "$1/c:/$p" "/$p"
do
    install -D "$(dirname "$0")/ProficyLicenseWizard/bin/Debug/net48/ProficyLicenseWizard.exe" "$f"
done
